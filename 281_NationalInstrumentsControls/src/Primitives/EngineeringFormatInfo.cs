using System;
using System.Globalization;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// The symbols of the SI prefixes, and formatting of numbers in engineering notation with them ("2.5 k" for 2500).
    /// </summary>
    public sealed class EngineeringFormatInfo
    {
        /// <summary>Gets the engineering format with the standard SI symbols.</summary>
        public static EngineeringFormatInfo Default { get; } = new EngineeringFormatInfo();

        public string YottaSymbol => "Y";

        public string ZettaSymbol => "Z";

        public string ExaSymbol => "E";

        public string PetaSymbol => "P";

        public string TeraSymbol => "T";

        public string GigaSymbol => "G";

        public string MegaSymbol => "M";

        public string KiloSymbol => "k";

        public string MilliSymbol => "m";

        public string MicroSymbol => "\u00B5";

        public string NanoSymbol => "n";

        public string PicoSymbol => "p";

        public string FemtoSymbol => "f";

        public string AttoSymbol => "a";

        public string ZeptoSymbol => "z";

        public string YoctoSymbol => "y";

        /// <summary>
        /// Formats the value scaled by the SI prefix whose power of 1000 leaves a mantissa from 1 up to 1000, followed by
        /// a space and the prefix symbol; values from 1 up to 1000, zero, infinities and NaN get no prefix.
        /// </summary>
        /// <param name="format">The numeric format of the mantissa.</param>
        /// <param name="value">The value.</param>
        /// <param name="formatProvider">The culture of the mantissa.</param>
        /// <returns>The formatted value.</returns>
        public string Format(string format, double value, IFormatProvider formatProvider)
        {
            var symbols = new[]
            {
                YoctoSymbol, ZeptoSymbol, AttoSymbol, FemtoSymbol, PicoSymbol, NanoSymbol, MicroSymbol, MilliSymbol, string.Empty,
                KiloSymbol, MegaSymbol, GigaSymbol, TeraSymbol, PetaSymbol, ExaSymbol, ZettaSymbol, YottaSymbol,
            };
            const int unitIndex = 8;
            int index = unitIndex;
            double magnitude = Math.Abs(value);
            if (magnitude != 0 && !double.IsNaN(magnitude) && !double.IsInfinity(magnitude))
            {
                index += (int)Math.Floor(Math.Log10(magnitude) / 3);
                index = Math.Max(0, Math.Min(symbols.Length - 1, index));
            }

            double mantissa = value / Math.Pow(1000, index - unitIndex);
            string text = mantissa.ToString(format, formatProvider ?? CultureInfo.CurrentCulture);
            return symbols[index].Length == 0 ? text : text + " " + symbols[index];
        }
    }
}
