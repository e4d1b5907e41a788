/*
 * Parses "#RRGGBB" into an opaque Color by reading three hex pairs after the leading character, so
 * "#FFFFFF" yields 255, 255, 255 with alpha 255.
 */
using System;
using System.Windows.Media;

namespace Lego.Retail.Styles
{
    public class dummyEncapsulator
    {
        public static Color GetColorFromHex(string myColor)
        {
            return Color.FromArgb(255, System.Convert.ToByte(myColor.Substring(1, 2), 16),
                System.Convert.ToByte(myColor.Substring(3, 2), 16),
                System.Convert.ToByte(myColor.Substring(5, 2), 16)
             );
        }
    }
}
