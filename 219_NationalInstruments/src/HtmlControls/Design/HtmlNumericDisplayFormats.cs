using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Design;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace NationalInstruments.HtmlControls.Design
{
    internal static class HtmlNumericDisplayFormats
    {
        /// <summary>
        /// Floating-point types offer Decimal and SignificantDigits; every other type offers only
        /// Decimal. A new collection is returned on each call.
        /// </summary>
        public static IEnumerable<DisplayFormat> GetFormatsSupported(ValriTor type)
        {
            if (type.IsFloatingPoint())
            {
                return new Collection<DisplayFormat>{ DisplayFormat.Decimal, DisplayFormat.SignificantDigits };
            }

            return new Collection<DisplayFormat>{ DisplayFormat.Decimal };
        }
    }
}
