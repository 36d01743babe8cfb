/*
 * Tests the press animation of CustomButton by raising its protected mouse handlers through
 * reflection. After SetClickAnimation, a press must shrink the button from its maximum to its
 * minimum size around the same centre and lower the font size, and the release must restore the
 * size, the place and the very same Font object. Raise is shared with FormPartialTests to fire
 * OnClick.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using TopPlayerPokerInstaller;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CustomButtonTests
{
    /// <summary>
    /// Finds the non-public instance handler on Control by name, such as "OnMouseDown"; invoking
    /// that virtual method runs the control's override.
    /// </summary>
    public static void Raise(Control control, string name, EventArgs args) =>
        typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { args });

    [Fact]
    public void PressShrinksCentredWithSmallerFontAndReleaseRestores()
    {
        var button = new CustomButton
        {
            Location = new Point(330, 360), Size = new Size(140, 51),
            MaximumSize = new Size(140, 51), MinimumSize = new Size(126, 45),
            Font = FontManager.Instance.GetFont(12),
        };
        Font origin = button.Font;
        var click = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
        button.SetClickAnimation();

        Raise(button, "OnMouseDown", click);
        Assert.Equal(new Size(126, 45), button.Size);
        // Centred shrink: 330 + (140 - 126) / 2 = 337 and 360 + (51 - 45) / 2 = 363.
        Assert.Equal(new Point(337, 363), button.Location);
        Assert.Equal(10f, button.Font.Size);

        Raise(button, "OnMouseUp", click);
        Assert.Equal(new Size(140, 51), button.Size);
        Assert.Equal(new Point(330, 360), button.Location);
        // Same, not Equal: the original Font object must be put back rather than a new font of
        // equal size.
        Assert.Same(origin, button.Font);
    }
}
