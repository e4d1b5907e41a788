/*
 * Converts an HSV value into a WPF Color with a caller-supplied alpha. Hue is taken in degrees and
 * split into six 60-degree sectors. Saturation and Value are treated as fractions, and each
 * computed channel is scaled by 255 into a byte.
 */
using System;
using System.Windows.Media;

namespace NationalInstruments.ShellControls
{
    public static class ColorExtensions
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "HSV", Justification = "HSV is an acronym")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "hsv", Justification = "TODO")]
        public static Color FromHSV(this HSV hsv, byte alpha)
        {
            double hue = hsv.Hue;
            // Any hue of 360 or more becomes 0 instead of being reduced modulo 360, so 360 and 450
            // both give the sector-0 color.
            if (hue >= 360)
                hue = 0;

            double saturation = hsv.Saturation;
            double value = hsv.Value;

            byte bvalue;

            // Zero saturation is a gray with all three channels equal to Value; for example, Value
            // 0.5 gives (byte)127.5, which is 127.
            if (saturation == 0)
            {
                bvalue = (byte)(value * 255);
                return Color.FromArgb(alpha, bvalue, bvalue, bvalue);
            }

            // i is the sector and f is the position within it. For example, hue 90 gives hhue 1.5,
            // i 1 and f 0.5; with S 1 and V 1 that gives p 0 and q 0.5, so case 1 yields (127,
            // 255, 0).
            double hhue = hue / 60.0;
            int i = (int)Math.Floor(hhue);
            double f = hhue - (double)i;
            double p = value * (1 - saturation);
            double q = value * (1 - (saturation * f));
            double t = value * (1 - (saturation * (1 - f)));

            double r, g, b;
            switch (i)
            {
                case 0:
                    r = value;
                    g = t;
                    b = p;
                    break;
                case 1:
                    r = q;
                    g = value;
                    b = p;
                    break;
                case 2:
                    r = p;
                    g = value;
                    b = t;
                    break;
                case 3:
                    r = p;
                    g = q;
                    b = value;
                    break;
                case 4:
                    r = t;
                    g = p;
                    b = value;
                    break;
                case 5:
                    r = value;
                    g = p;
                    b = q;
                    break;
                default:
                    // Hue is below 360 by this point, so i is at most 5; only a negative hue
                    // reaches this branch.
                    throw new ArgumentException("Impossible hue value");
            }

            // The byte casts truncate rather than round.
            return Color.FromArgb(alpha,
                (byte)(255 * r),
                (byte)(255 * g),
                (byte)(255 * b));
        }
    }
}
