/*
 * Lists the numeric display formats that an HTML numeric control offers for a given data type.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace NationalInstruments.HtmlControls.Design
{
    internal static class HtmlNumericDisplayFormats
    {
        public static IEnumerable<NumericDisplayFormat> GetFormatsSupported(ValriTor type)
        {
            // Floating-point types also get significant digits, while every other type gets
            // decimal only.
            if (type.IsFloatingPoint())
            {
                return new Collection<NumericDisplayFormat>{ NumericDisplayFormat.Decimal, NumericDisplayFormat.SignificantDigits };
            }

            return new Collection<NumericDisplayFormat>{ NumericDisplayFormat.Decimal };
        }
    }
}
