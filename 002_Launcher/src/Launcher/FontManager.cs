/*
 * Loads a font bundled in the resources into a private font collection, once, through the static
 * Instance, and returns bold fonts of that family by point size. GetFont loads the resource again
 * if the collection reports no families.
 */
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using TopPlayerPokerInstaller.Properties;


namespace TopPlayerPokerInstaller
{
    public class FontManager
    {
        public FontFamily[] fontFamilys => privateFont.Families;
        public PrivateFontCollection privateFont = new PrivateFontCollection();

        public static FontManager Instance = new FontManager();

        public FontManager()
        {
            AddFontFromMemory();
        }

        private void AddFontFromMemory()
        {
            var data = Resources.NANUMSQUAREEB;
            // AddMemoryFont reads from a pointer, so the resource bytes are first copied into a
            // CoTaskMem block of the same length.
            var pFontPtr = Marshal.AllocCoTaskMem(data.Length);
            Marshal.Copy(data, 0, pFontPtr, data.Length);
            privateFont.AddMemoryFont(pFontPtr, data.Length);
        }

        public Font GetFont(int fontSize)
        {
            if (fontFamilys.Length == 0)
            {
                AddFontFromMemory();
            }
            return new Font(fontFamilys[0], fontSize, FontStyle.Bold, GraphicsUnit.Point, 0x81);
        }
    }
}
