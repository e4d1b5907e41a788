/*
 * Plain value bundle for one text style (family, color, size, tracking, underline and horizontal
 * scale), returned by every IFontSettings method.
 */
using System.Windows.Media;

namespace Lego.Retail.Styles
{
    public struct FontItem
    {
        public string FontFamilyName { get; set; }
        public Color FontColor { get; set; }
        public double FontSize { get; set; }
        public int Tracking { get; set; }
        public bool isUnderlined { get; set; }
        public double ScaleX { get; set; }
    }
}
