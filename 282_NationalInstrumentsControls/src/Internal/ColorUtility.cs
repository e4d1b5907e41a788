namespace NationalInstruments.Controls.Internal
{
    #region Using Directives

    using System;
    using System.Windows.Media;

    #endregion

    /// <summary>
    /// Provides utility methods for dealing with colors.
    /// </summary>
    internal static class ColorUtility
    {
        #region Fields
        /// <summary>
        /// The offset of the Alpha channel in a color value.
        /// </summary>
        public const int ShiftA = 24;

        /// <summary>
        /// The offset of the Red channel in a color value.
        /// </summary>
        public const int ShiftR = 16;

        /// <summary>
        /// The offset of the Green channel in a color value.
        /// </summary>
        public const int ShiftG = 8;

        /// <summary>
        /// The offset of the Blue channel in a color value.
        /// </summary>
        public const int ShiftB = 0;

        /// <summary>
        /// The mask of the Alpha channel in a color value.
        /// </summary>
        public const UInt32 MaskA = 0xFFu << ShiftA;

        /// <summary>
        /// The mask of the Red channel in a color value.
        /// </summary>
        public const Int32 MaskR = 0xFF << ShiftR;

        /// <summary>
        /// The mask of the Green channel in a color value.
        /// </summary>
        public const Int32 MaskG = 0xFF << ShiftG;

        /// <summary>
        /// The mask of the Blue channel in a color value.
        /// </summary>
        public const Int32 MaskB = 0xFF << ShiftB;

        /// <summary>
        /// The mask of the RGB channels in a color value.
        /// </summary>
        public const Int32 MaskRGB = MaskR | MaskG | MaskB;

        /// <summary>
        /// The default gridline color.
        /// </summary>
        public static readonly Color DefaultGridLineColor = Color.FromArgb(64, 0, 0, 0xB0);
        #endregion

        #region Public API
        /// <summary>
        /// Indicates whether a color has an alpha component that is completely transparent.
        /// </summary>
        /// <param name="colorValue">The value of the color in question.</param>
        /// <returns>a value of <see langword="true"/> if the color value is completely transparent, a value of <see langword="false"/> otherwise.</returns>
        public static Boolean IsTransparent(Int32 colorValue)
        {
            // Example: 0x00FF0000 is transparent even though its red channel is full; only the top
            // byte is tested.
            return (colorValue & MaskA) == 0;
        }

        /// <summary>
        /// Gets the color value of the specified color.
        /// </summary>
        /// <param name="color">The color to convert.</param>
        /// <returns>The value of the color.</returns>
#pragma warning disable 1591 // Missing XML comment - this is internal
        public static Int32 GetColorValue(this Color color)
#pragma warning restore 1591
        {
            // Packs as 0xAARRGGBB; when alpha is 128 or more, bit 31 is set and the Int32 result
            // is negative.
            return (color.A << ShiftA) | (color.R << ShiftR) | (color.G << ShiftG) | color.B;
        }

        /// <summary>
        /// Gets the color from the specified color value.
        /// </summary>
        /// <param name="colorValue">The value of the color.</param>
        /// <returns>The specified color.</returns>
        public static Color GetColor(this Int32 colorValue)
        {
            // The alpha mask is unsigned, so the masking and the shift are done in 64-bit
            // arithmetic; this keeps the top byte from sign-extending when the value is negative.
            return Color.FromArgb((Byte)((colorValue & MaskA) >> ShiftA), (Byte)((colorValue & MaskR) >> ShiftR), (Byte)((colorValue & MaskG) >> ShiftG), (Byte)(colorValue & MaskB));
        }

        /// <summary>
        /// Gets the alpha, red, green, and blue values for a specified color value.
        /// </summary>
        /// <param name="colorValue">The value of the color.</param>
        /// <param name="a">Scaled alpha value of the color.</param>
        /// <param name="r">Scaled red value of the color.</param>
        /// <param name="g">Scaled green value of the color.</param>
        /// <param name="b">Scaled blue value of the color.</param>
        public static void GetFloatColorValues(Int32 colorValue, out Single a, out Single r, out Single g, out Single b)
        {
            // Every channel is scaled into 0 to 1; example: a channel byte of 51 gives 0.2.
            r = ((colorValue & MaskR) >> ShiftR) * (1 / 255.0F);
            g = ((colorValue & MaskG) >> ShiftG) * (1 / 255.0F);
            b = ((colorValue & MaskB) >> ShiftB) * (1 / 255.0F);
            a = ((colorValue & MaskA) >> ShiftA) * (1 / 255.0F);
        }

        /// <summary>
        /// Premultiplies a color.  If <see cref="Color.A"/> is already 255, no change occurs.
        /// </summary>
        /// <param name="color">The color to premultiply.</param>
        public static void PreMultiplyColor(ref Color color)
        {
            var alpha = color.A;
            // Integer division truncates; example: alpha 128 and red 255 give 128 * 255 / 255 =
            // 128. With alpha 255 every channel is unchanged, and with alpha 0 every channel
            // becomes 0.
            color.R = (Byte)(alpha * color.R / 255);
            color.G = (Byte)(alpha * color.G / 255);
            color.B = (Byte)(alpha * color.B / 255);
        }

        /// <summary>
        /// Premultiplies a color.  If <see cref="Color.A"/> is already 255, no change occurs.
        /// </summary>
        /// <param name="color">The color to premultiply.</param>
        /// <returns>The premultiplied color.</returns>
#pragma warning disable 1591 // Missing XML comment - this is internal
        public static Color PreMultiplyColor(this Color color)
#pragma warning restore 1591
        {
            // The color is passed by value, so this changes only the local copy, which is then
            // returned.
            PreMultiplyColor(ref color);
            return color;
        }

        /// <summary>
        /// Works the same as <see cref="PreMultiplyColor(Color)"/>, except that
        /// it converts between the value type of<see cref="Color"/> and an <see cref="Int32"/>
        /// representation of the color.
        /// </summary>
        /// <param name="color">The color to premultiply.</param>
        /// <returns>The premultiplied color represented as an int.</returns>
#pragma warning disable 1591 // Missing XML comment - this is internal
        public static Int32 PreMultiplyColorValue(this Color color)
#pragma warning restore 1591
        {
            // Computes the same result as PreMultiplyColor but packs it straight into 0xAARRGGBB
            // without building a Color.
            return (color.A << ShiftA) | ((color.R * color.A / 255) << ShiftR) | ((color.G * color.A / 255) << ShiftG) | ((color.B * color.A / 255) << ShiftB);
        }

        /// <summary>
        /// Premultiplies all the color values in an array.
        /// </summary>
        /// <param name="colorValues">The collection of values to premultiply.</param>
        public static void PreMultiplyColorValues(Int32[] colorValues)
        {
            // The array is changed in place, one element at a time.
            for (var index = 0; index < colorValues.Length; index++)
            {
                colorValues[index] = PreMultiplyColorValue(colorValues[index]);
            }
        }

        /// <summary>
        /// Premultiplies a single ARGB encoded color value.
        /// </summary>
        /// <param name="originalColor">The ARGB encoded value of a color to premultiply.</param>
        /// <returns>The premultiplied color represented as an int.</returns>
        public static Int32 PreMultiplyColorValue(Int32 originalColor)
        {
            var intColor = unchecked((UInt32)originalColor);
            // Any value at or above the alpha mask has alpha 255, so premultiplying it would leave
            // it unchanged and it is returned as is.
            if (intColor >= ColorUtility.MaskA)
            {
                return originalColor;
            }

            // The alpha stays in its shifted position so it can be ORed back into the result
            // unchanged.
            var a = intColor & ColorUtility.MaskA;
            var ratio = (intColor & ColorUtility.MaskA) >> ColorUtility.ShiftA;

            // Each channel is multiplied without shifting it down, then masked again because the
            // division can carry low bits into the channel below. Example: alpha 128 and red 0x80
            // give 0x80 * 0x800000 / 255 = 0x404040, and masking with MaskR leaves 0x400000.
            var r = (ratio * (intColor & ColorUtility.MaskR) / 255) & ColorUtility.MaskR;
            var g = (ratio * (intColor & ColorUtility.MaskG) / 255) & ColorUtility.MaskG;
            var b = (ratio * (intColor & ColorUtility.MaskB) / 255) & ColorUtility.MaskB;

            // unchecked lets values with alpha 128 or more turn into negative Int32 results
            // without an overflow exception.
            return unchecked((Int32)(a | r | g | b));
        }

        /// <summary>
        /// DeMultiplies all the color values in an array.
        /// </summary>
        /// <param name="colorValues">The collection of values to denormultiply.</param>
        public static void DeMultiplyColorValues(Int32[] colorValues)
        {
            for (var index = 0; index < colorValues.Length; index++)
            {
                var intColor = colorValues[index];
                var a = (unchecked((UInt32)intColor)) & ColorUtility.MaskA;
                // Opaque values need no change, and fully transparent values are skipped because
                // dividing by an alpha of 0 has no meaning.
                if (a == ColorUtility.MaskA || a == 0)
                {
                    continue;
                }

                var alpha = (Int32)(a >> ColorUtility.ShiftA);
                var r = (intColor & ColorUtility.MaskR) >> ColorUtility.ShiftR;
                var g = (intColor & ColorUtility.MaskG) >> ColorUtility.ShiftG;
                var b = (intColor & ColorUtility.MaskB) >> ColorUtility.ShiftB;

                // Rounding up undoes the truncation done when premultiplying. Example: alpha 128
                // and red 64 give 255 * 64 / 128 = 127.5, which rounds up to 128.
                colorValues[index] = unchecked((Int32)a) |
                    ((Int32)Math.Ceiling(255 * r / (Double)alpha) << ColorUtility.ShiftR) |
                    ((Int32)Math.Ceiling(255 * g / (Double)alpha) << ColorUtility.ShiftG) |
                    (Int32)Math.Ceiling(255 * b / (Double)alpha);
            }
        }
        #endregion
    }
}
