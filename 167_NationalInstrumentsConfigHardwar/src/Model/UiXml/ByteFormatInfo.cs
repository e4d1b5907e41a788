using System;
using NationalInstruments.Internal.MAX.ObjectModel;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Formats values that hold a size in bytes, kilobytes or megabytes with a readable unit.
    /// </summary>
    internal class ByteFormatInfo : MappingFormatInfo
    {
        /// <summary>
        /// Order matters: index n stands for 1024^n bytes. FormatBytes starts at index 0, 1 or 2
        /// for "bytes", "kb" or "mb".
        /// </summary>
        static readonly string[] _byteUnitScale = new string[]
        {
            StringLibrary.ByteUnitsBytes,
            StringLibrary.ByteUnitsKB,
            StringLibrary.ByteUnitsMB,
            StringLibrary.ByteUnitsGB,
            StringLibrary.ByteUnitsTB
        };

        /// <summary>
        /// Creates a byte format that maps values to the given choices.
        /// </summary>
        /// <param name="mapChoices">The choices that values are mapped onto</param>
        /// <param name="scale">An optional scale applied to values without a matching choice</param>
        public ByteFormatInfo(ChoiceOptionList mapChoices, ScaleInfo scale)
            : base(mapChoices, scale)
        {
        }

        /// <summary>
        /// Gets or sets the units of the raw value ("bytes", "kb" or "mb").
        /// </summary>
        public string OriginalUnits { get; set; }

        /// <summary>
        /// Formats the value as a size with a unit, based on OriginalUnits.
        /// </summary>
        /// <param name="value">The value to format</param>
        /// <returns>The formatted text</returns>
        protected override string FormatHelper(object value)
        {
            try
            {
                // Unit names are compared ignoring case. A null or unrecognised OriginalUnits
                // falls through to the plain ToString below.
                if (String.Equals(OriginalUnits, "bytes", StringComparison.InvariantCultureIgnoreCase))
                {
                    return FormatBytes(value, 0);
                }

                if (String.Equals(OriginalUnits, "kb", StringComparison.InvariantCultureIgnoreCase))
                {
                    return FormatBytes(value, 1);
                }

                if (String.Equals(OriginalUnits, "mb", StringComparison.InvariantCultureIgnoreCase))
                {
                    return FormatBytes(value, 2);
                }
            }
            catch (InvalidCastException)
            {
            }

            // Also reached when the value cannot be cast to double.
            return value.ToString();
        }

        private string FormatBytes(object value, int startingUnitIndex)
        {
            double amount = Convert.ToDouble(value);
            int unitIndex = startingUnitIndex;

            // The loop moves up a unit above 1000 but divides by 1024. For example, 1500 bytes
            // becomes 1.46 KB and 2048 kb becomes 2.00 MB. Past the last unit the amount keeps
            // growing unscaled.
            while (amount > 1000d && unitIndex < _byteUnitScale.Length - 1)
            {
                unitIndex++;
                amount /= 1024d;
            }

            string number;
            // Whole bytes never get decimals, and amounts of 99.95 or more are rounded to whole
            // numbers.
            if (unitIndex == 0 || amount >= 99.95)
            {
                number = amount.ToString("0");
            }
            else if (amount < 9.995)
            {
                number = amount.ToString("0.00");
            }
            else
            {
                number = amount.ToString("00.0");
            }

            // The singular unit is used only for exactly one byte.
            string unit = unitIndex == 0 && amount == 1d ? StringLibrary.ByteUnitsByte : _byteUnitScale[unitIndex];
            return number + unit;
        }
    }
}
