/*
 * Draws a trackbar from bitmap resources instead of the system look: a track image stretched to
 * the full width and centred vertically, and a 9x9 thumb placed in proportion to Value. Value
 * changes and mouse down, move and up all call Invalidate, so the custom OnPaint runs while the
 * user drags.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public class CustomTrackBar : TrackBar
{
    private Image thumbImage;
    private Image trackImage;

    public CustomTrackBar() : base()
    {
        SetStyle(ControlStyles.UserPaint, true); // OnPaint를 오버라이드하기 위해 설정

        thumbImage = new Bitmap(TopPlayerPokerInstaller.Properties.Resources.Bar_point, new Size(9,9));
        trackImage = new Bitmap(TopPlayerPokerInstaller.Properties.Resources.Bar_back);

        ValueChanged += new EventHandler(Change);
        MouseDown += new MouseEventHandler(Change);
        MouseMove += new MouseEventHandler(Change);
        MouseUp += new MouseEventHandler(Change);

        SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
    }

    public void Change(object sender, EventArgs e)
    {
        Invalidate(); // 강제로 다시 그리기
    }

    /// <summary>
    /// Maps a value to the thumb's left edge, leaving room for the thumb's own width; e.g. range
    /// 0-100, control width 209 and value 50 give 50/100*200 = 100.
    /// </summary>
    public float GetthumbX(int value)
    {
        return (float)(value - this.Minimum) / (this.Maximum - this.Minimum) * (this.Width - thumbImage.Width);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        e.Graphics.Clear(this.BackColor);

        int trackY = (this.Height / 2) - (trackImage.Height / 2); // ex) y값은 항상 중간
        e.Graphics.DrawImage(trackImage, 0, trackY, this.Width, trackImage.Height);

        // thumb 이미지를 그리기 위한 계산
        float thumbX = GetthumbX(this.Value);
        float thumbY = (this.Height/2) - (thumbImage.Height/2); 
     
        // thumb 이미지 그리기
        e.Graphics.DrawImage(thumbImage, thumbX , thumbY);
    }
}
