/*
 * Provides a button that hides its focus rectangle and can shrink toward its centre while pressed.
 * Both animation setups capture the current Location, Font and the MinimumSize/MaximumSize pair
 * when they are called, then attach MouseDown and MouseUp handlers. The instant version snaps
 * between the two sizes, while the tick version drives two WinForms timers that blend size and
 * position over a given duration through the Lerp helpers. Call a setup only after bounds and font
 * are final, because later changes are overwritten by the captured values, and each call adds
 * another set of handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TopPlayerPokerInstaller
{
    public class CustomButton : Button
    {
        //포커스창일때 투박한 사각 테두리 생기는거 없애주는 방법임
        protected override bool ShowFocusCues { get { return false; } }

        public CustomButton()
        {
            // Turning off Selectable stops the button from taking focus on click, alongside
            // ShowFocusCues returning false.
            SetStyle(ControlStyles.Selectable, false);
        }

        /// <summary>
        /// Snaps between MaximumSize and MinimumSize on press and release, shifting the location by
        /// half the size difference so the shrunk button stays centred; e.g. max 100x40 and min
        /// 90x36 give offsets 5 and 2, so a button at (10,10) sits at (15,12) while pressed.
        /// </summary>
        public void SetClickAnimation()
        {
            int widthResize = (int)((MaximumSize.Width - MinimumSize.Width) * 0.5f);
            int heightResize = (int)((MaximumSize.Height - MinimumSize.Height) * 0.5f);

            Point maxPos = Location;
            Point minPos = new Point(Location.X + widthResize, Location.Y + heightResize);

            float fontSize = Font.Size;
            Font originFont = Font;
            // The pressed font is 90% of the current size truncated to whole points, e.g. 15pt
            // gives 13.
            Font textResizedFont = FontManager.Instance.GetFont((int)(fontSize * 0.9f));

            // Release restores the values captured at setup, so a move of the button made after
            // setup is undone on the next click.
            MouseUp += (_, args) =>
            {
                Size = MaximumSize;
                Location = maxPos;
                Font = originFont;
            };
            MouseDown += (_, args) =>
            {
                Size = MinimumSize;
                Location = minPos;
                Font = textResizedFont;
            };
        }

        /// <summary>
        /// Same press effect as SetClickAnimation but animated: each mouse event starts one timer,
        /// stops the other and resets the shared start time, and each tick uses elapsed time
        /// divided by the duration as the blend fraction until it reaches 1. The font still
        /// switches at once.
        /// </summary>
        public void SetClickTickAnimation(float animationMilliseconds)
        {
            System.Windows.Forms.Timer mouseUp = new System.Windows.Forms.Timer();
            System.Windows.Forms.Timer mouseDown = new System.Windows.Forms.Timer();

            mouseUp.Interval = 2;
            mouseDown.Interval = 2;

            // Shared by both timers and reset on every press and release, so reversing
            // mid-animation restarts the new direction from its full start size rather than from
            // the current size.
            DateTime animationStarted = DateTime.Now;
            TimeSpan animationDuration = TimeSpan.FromMilliseconds(animationMilliseconds);

            int widthResize = (int)((MaximumSize.Width - MinimumSize.Width) * 0.5f);
            int heightResize = (int)((MaximumSize.Height - MinimumSize.Height) * 0.5f);

            Point maxPos = Location;
            Point minPos = new Point(Location.X + widthResize, Location.Y + heightResize);

            //폰트크기의 90%로 줄인 크기
            float fontSize = Font.Size;
            Font originFont = Font;
            Font textResizedFont = FontManager.Instance.GetFont((int)(fontSize * 0.9f));

            MouseUp += (_, args) =>
            {
                mouseUp.Start();
                mouseDown.Stop();
                animationStarted = DateTime.Now;
                Font = originFont;
            };
            MouseDown += (_, args) =>
            {
                mouseUp.Stop();
                mouseDown.Start();
                animationStarted = DateTime.Now;
                Font = textResizedFont;
            };
            mouseUp.Tick += (_, args) =>
            {
                // The fraction comes from wall-clock time, not tick counts, so the animation
                // length does not depend on how often ticks arrive; e.g. 50 ms into a 200 ms
                // duration gives 0.25.
                var timeMultiply = ((DateTime.Now - animationStarted).Ticks / (double)animationDuration.Ticks);

                if (timeMultiply >= 1)
                {
                    mouseUp.Stop();
                    return;
                }

                Size = Lerp(MinimumSize, MaximumSize, (float)timeMultiply);
                Location = Lerp(minPos, maxPos, (float)timeMultiply);
            };
            mouseDown.Tick += (_, args) =>
            {
                var timeMultiply = ((DateTime.Now - animationStarted).Ticks / (double)animationDuration.Ticks);

                if (timeMultiply >= 1)
                {
                    mouseDown.Stop();
                    return;
                }

                Size = Lerp(MaximumSize, MinimumSize, (float)timeMultiply);
                Location = Lerp(maxPos, minPos, (float)timeMultiply);
            };
        }

        /// <summary>
        /// Linear blend: by=0 gives the first value and by=1 the second, e.g. Lerp(100, 90, 0.25) =
        /// 97.5.
        /// </summary>
        private float Lerp(float firstFloat, float secondFloat, float by)
        {
            return firstFloat * (1f - by) + secondFloat * by;
        }

        /// <summary>
        /// The Point and Size overloads blend each axis and truncate toward zero, so widths 100 and
        /// 90 at 0.25 give 97.
        /// </summary>
        private Point Lerp(Point firstVector, Point secondVector, float by)
        {
            float retX = Lerp(firstVector.X, secondVector.X, by);
            float retY = Lerp(firstVector.Y, secondVector.Y, by);
            return new Point((int)retX, (int)retY);
        }

        private Size Lerp(Size firstVector, Size secondVector, float by)
        {
            float retX = Lerp(firstVector.Width, secondVector.Width, by);
            float retY = Lerp(firstVector.Height, secondVector.Height, by);
            return new Size((int)retX, (int)retY);
        }
    }
}
