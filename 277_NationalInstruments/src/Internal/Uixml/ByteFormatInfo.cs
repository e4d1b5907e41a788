/*
 * Formats a numeric byte count for read-only display by scaling it into the largest fitting unit
 * and choosing a decimal precision that keeps the number short. Scaling only happens when the
 * value is read-only and OriginalUnits is bytes, kb or mb (matched ignoring case). In every other
 * case the value's own ToString is shown.
 */
using System;

namespace NationalInstruments.Internal.Uixml
{
    internal class ByteFormatInfo : MappingFormatInfo
    {
        /// <summary>
        /// Ordered from smallest to largest; FormatBytes steps through it one index per division by
        /// 1024.
        /// </summary>
        private static readonly string[] _byteUnitScale =
            new string[] {
                UixmlStringLibrary.ByteUnitsBytes,
                UixmlStringLibrary.ByteUnitsKB,
                UixmlStringLibrary.ByteUnitsMB,
                UixmlStringLibrary.ByteUnitsGB,
                UixmlStringLibrary.ByteUnitsTB
            };

        public ByteFormatInfo(MAX.ObjectModel.ChoiceOptionList mapChoices, NationalInstruments.Internal.Uixml.ScaleInfo scale) : base(mapChoices, scale)
        {
        }

        public string OriginalUnits { get; set; }

        protected override string FormatHelper(object value, bool isReadonly)
        {
            if (isReadonly)
            {
                try
                {
                    // The matched unit sets the starting index, so a value already in kb starts at
                    // index 1.
                    if (String.Equals(OriginalUnits, "bytes", StringComparison.OrdinalIgnoreCase))
                    {
                        return FormatBytes(value, 0);
                    }
                    if (String.Equals(OriginalUnits, "kb", StringComparison.OrdinalIgnoreCase))
                    {
                        return FormatBytes(value, 1);
                    }
                    if (String.Equals(OriginalUnits, "mb", StringComparison.OrdinalIgnoreCase))
                    {
                        return FormatBytes(value, 2);
                    }
                }
                catch (InvalidCastException)
                {
                }
            }
            return value.ToString();
        }

        private string FormatBytes(object value, int startingUnitIndex)
        {
            try
            {
                var doubleValue = Convert.ToDouble(value);
                var unitIndex = startingUnitIndex;

                // The loop divides by 1024 but compares against 1000, so a count between 1000 and
                // 1024 moves up a unit and ends below 1. For example, 1010 bytes becomes about
                // 0.986, shown as 0.99 KB. Likewise, 1500 bytes becomes 1.46 KB. Scaling stops at
                // the last unit, however large the value is.
                while (doubleValue > 1000 && unitIndex < _byteUnitScale.Length - 1)
                {
                    ++unitIndex;
                    doubleValue /= 1024;
                }

                // We pick a decimal precision for the prefix "so that no more than three digits
                // precede the decimal point and not more than two digits follow it."
                string prefix = null;
                // The thresholds sit just below the rounding points. For example, 99.96 would
                // print as 100.0 with one decimal, so it is shown as 100 instead. The unit at
                // index 0 is always a whole number.
                if (unitIndex == 0 || doubleValue >= 99.95)
                {
                    prefix = doubleValue.ToString("0");
                }
                else if (doubleValue < 9.995)
                {
                    prefix = doubleValue.ToString("0.00");
                }
                else
                {
                    prefix = doubleValue.ToString("00.0");
                }

                // The singular unit string is used only for exactly one unscaled byte.
                var suffix = (unitIndex == 0 && doubleValue == 1)
                    ? UixmlStringLibrary.ByteUnitsByte
                    : _byteUnitScale[unitIndex];

                return prefix + suffix;
            }
            catch (FormatException)
            {
                return (value == null) ? String.Empty : value.ToString();
            }
        }
    }
}
