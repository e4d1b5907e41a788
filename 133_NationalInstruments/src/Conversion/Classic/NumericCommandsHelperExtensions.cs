using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.Conversion.Classic
{
    /// <summary>
    /// Written new: the numeric helpers the format-string conversion calls on 309's NumericCommandsHelper.
    /// </summary>
    internal static class NumericCommandsHelperExtensions
    {
        extension(NumericCommandsHelper)
        {
            /// <summary>
            /// The unit annotations the numeric's unit command takes, by name. The tree holds no list of the newer
            /// units other than the classic ones the converter knows (PreserveFormatString.CurrentGenUnits), so each
            /// of those stands for itself.
            /// </summary>
            public static IReadOnlyDictionary<string, string> UnitDictionary =>
                PreserveFormatString.CurrentGenUnits.ToDictionary(unit => unit, unit => unit);

            /// <summary>
            /// The display format of a radix, as 318's GetDisplayFormatFromRadix gives it for a numeric model.
            /// </summary>
            public static NumericDisplayFormat GetDisplayFormatFromRadix(RadixBase radixBase)
            {
                if (radixBase == RadixBase.Binary)
                {
                    return NumericDisplayFormat.Binary;
                }

                if (radixBase == RadixBase.Hexadecimal)
                {
                    return NumericDisplayFormat.Hexadecimal;
                }

                if (radixBase == RadixBase.Octal)
                {
                    return NumericDisplayFormat.Octal;
                }

                return radixBase == INumericModelExtensions.DefaultRadixBase ? NumericDisplayFormat.Automatic : NumericDisplayFormat.Decimal;
            }
        }
    }
}
