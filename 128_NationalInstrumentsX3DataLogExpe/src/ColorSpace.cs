using System;
using System.Windows.Media;

namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    /// <summary>
    /// Conversion helpers between RGB, HSV and hex color representations.
    /// </summary>
    public class ColorSpace
    {
        #region RGB min and max

        private const byte _RGB_MIN = 0;        // Min color (position)
        private const byte _RGB_MAX = 255;      // Max color (position)

        #endregion

        /// <summary>
        /// Converts an RGB color value to HSV. Conversion formula
        /// adapted from <see cref="php.net/manual/es/function.rgb-to-hsv.php"/>.
        /// </summary>
        /// <param name="c">The color to convert.</param>
        /// <returns>The HSV vlues for the given color.</returns>
        public static HSV RgbToHsv(Color c)
        {
            HSV hsv;
            hsv.H = 0f;
            hsv.S = 0f;
            hsv.V = 0f;

            // Channels are scaled to 0..1; for example R=255, G=128, B=0 gives r=1, g≈0.502, b=0.
            var r = (float)(c.R / 255.0f);
            var g = (float)(c.G / 255.0f);
            var b = (float)(c.B / 255.0f);

            var minRGB = Min3(r, g, b);
            var maxRGB = Max3(r, g, b);

            //HSV V (brightness)
            hsv.V = maxRGB;

            // If V == 0 , the r, g, b values must equal 0 and S and H are also 0
            if (hsv.V == 0)
            {
                hsv.H = hsv.S = 0;
                return hsv;
            }

            //HSV S (saturation)
            r /= hsv.V;
            g /= hsv.V;
            b /= hsv.V;

            minRGB = Min3(r, g, b);
            maxRGB = Max3(r, g, b);

            hsv.S = (maxRGB - minRGB);
            if (hsv.S == 0)// If S == 0 then H == 0
            {
                hsv.H = 0;
                return hsv;
            }

            //HSV H (hue, i.e. what color on the color wheel)
            r = (r - minRGB) / hsv.S;
            g = (g - minRGB) / hsv.S;
            b = (b - minRGB) / hsv.S;

            // Must concurently solve the min and max
            // when determining the hue
            minRGB = Min3(r, g, b);
            maxRGB = Max3(r, g, b);
            if (maxRGB == r)
            {
                hsv.H = 0 + 60 * (g - b);
                // A red-dominant colour with b above g gives a negative hue, which wraps into
                // 0..360.
                if (hsv.H < 0)
                    hsv.H += 360;
            }
            else if (maxRGB == g)
            {
                hsv.H = 120 + 60 * (b - r);
            }
            else if (maxRGB == b)
            {
                hsv.H = 240 + 60 * (r - g);
            }

            return hsv;
        }

        /// <summary>
        /// Converts an HSV color value to RGB. Conversion formula
        /// adapted from <see cref="http://en.wikipedia.org/wiki/HSL_and_HSV"/>.
        /// </summary>
        /// <param name="h">The color's hue component.</param>
        /// <param name="s">The color's saturation component.</param>
        /// <param name="v">The color's brightness component.</param>
        /// <returns></returns>
        public static Color HsvToRgb(float h, float s, float v)
        {
            h /= 360;
            if (s > 0)
            {
                // A hue of 360 maps back to 0, so hi stays in 0..5.
                if (h >= 1.0) h = 0.0f;
                h = 6 * h;
                int hi = (int)Math.Floor(h);
                // Example h=30, s=1, v=1: h becomes 0.5, hi=0, vMin=0, v2=128, vMax=255, giving
                // 255,128,0.
                byte vMin = (byte)Math.Round(_RGB_MAX * v * (1.0 - s));
                byte v1 = (byte)Math.Round(_RGB_MAX * v * (1.0 - (s * (h - hi))));
                byte v2 = (byte)Math.Round(_RGB_MAX * v * (1.0 - (s * (1.0 - (h - hi)))));
                byte vMax = (byte)Math.Round((_RGB_MAX * v));

                switch (hi)
                {
                    case 0:
                        return Color.FromArgb(255, vMax, v2, vMin);
                    case 1:
                        return Color.FromArgb(255, v1, vMax, vMin);
                    case 2:
                        return Color.FromArgb(255, vMin, vMax, v2);
                    case 3:
                        return Color.FromArgb(255, vMin, v1, vMax);
                    case 4:
                        return Color.FromArgb(255, v2, vMin, vMax);
                    case 5:
                        return Color.FromArgb(255, vMax, vMin, v1);
                }
                // Reached only when hi is outside 0..5, for example a negative hue; it returns
                // fully transparent black.
                return Color.FromArgb((byte)(0.0f * 255), _RGB_MIN, _RGB_MIN, _RGB_MIN);
            }

            // With zero or negative saturation the result is a grey of brightness v.
            var vPastel = (byte)(v * _RGB_MAX);

            return Color.FromArgb(255, vPastel, vPastel, vPastel);
        }

        public static string HexFromColor(Color c)
        {
            // Always six hex digits with no alpha, for example 255,128,0 gives "#FF8000".
            return string.Format("#{0}{1}{2}", c.R.ToString("X2"), c.G.ToString("X2"), c.B.ToString("X2"));
        }

        /// <summary>
        /// Expects "#RRGGBB"; the first character is skipped and never checked. Shorter input
        /// throws, extra characters are ignored, and alpha is always opaque.
        /// </summary>
        public static Color ColorFromHex(string hex)
        {
            var r = Convert.ToByte(hex.Substring(1, 2), 16);
            var g = Convert.ToByte(hex.Substring(3, 2), 16);
            var b = Convert.ToByte(hex.Substring(5, 2), 16);
            return Color.FromArgb(0xFF, r, g, b);
        }

        public static Color GetContrastColor(Color c)
        {
            // Each channel is inverted and then averaged to grey, for example 255,128,0 inverts to
            // 0,127,255 and gives grey 127. Mid greys therefore contrast poorly with themselves.
            var r = (byte)(0xFF - c.R);
            var g = (byte)(0xFF - c.G);
            var b = (byte)(0xFF - c.B);
            var gray = (byte)((r + g + b)/3);
            return Color.FromArgb(0xFF, gray, gray, gray);
        }

        #region Private Methods

        private static float Max3(float a, float b, float c)
        {
            // Ties fall through to b or c, and equal values give the same result either way.
            return (a > b && a > c) ? a : (b > c) ? b : c;
        }

        private static float Min3(float a, float b, float c)
        {
            return (((a) < (b) && (a) < (c)) ? (a) : (((b) < (c)) ? (b) : (c)));
        }
        #endregion
    }
}
