/*
 * Paints CustomTrackBar into an off-screen bitmap by invoking its protected OnPaint, then samples
 * pixels. The track image's colour must appear on the middle row near both ends, and the thumb
 * image's colour must appear at the centre for value 50 of 0 to 100.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class CustomTrackBarTests
{
    [Fact]
    public void PaintsTheTrackAcrossAndTheThumbAtTheValuesPlace()
    {
        // Value 50 is halfway through 0..100, so the thumb should sit near x = 209 / 2 = 104.
        var bar = new CustomTrackBar { Minimum = 0, Maximum = 100, Value = 50, Width = 209, BackColor = Color.Black };
        int middle = bar.Height / 2;
        using (var bitmap = new Bitmap(209, bar.Height))
        {
            using (var graphics = Graphics.FromImage(bitmap))
                typeof(CustomTrackBar).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(bar, new object[] { new PaintEventArgs(graphics, new Rectangle(0, 0, 209, bar.Height)) });

            // The expected colours are read from the resource images, so the test follows whatever
            // those images contain.
            Color track = TopPlayerPokerInstaller.Properties.Resources.Bar_back.GetPixel(0, 1);
            Color thumb = TopPlayerPokerInstaller.Properties.Resources.Bar_point.GetPixel(4, 4);
            Assert.Equal(track.ToArgb(), bitmap.GetPixel(20, middle).ToArgb());
            Assert.Equal(track.ToArgb(), bitmap.GetPixel(190, middle).ToArgb());
            Assert.Equal(thumb.ToArgb(), bitmap.GetPixel(104, middle).ToArgb());
            // A new Bitmap starts transparent, and ToArgb of that differs from opaque black, so
            // row 1 above the track must really be painted in BackColor.
            Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(20, 1).ToArgb());
        }
    }
}
