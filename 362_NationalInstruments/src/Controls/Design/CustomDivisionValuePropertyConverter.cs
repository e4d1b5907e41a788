/*
 * Passes values through unchanged on Convert while remembering the value and its ValriTor, then
 * parses edited text back into that numeric type on ConvertBack. Because ConvertBack relies on
 * this state, Convert must run first on the same instance. ConvertBack tries a direct conversion,
 * reverts when the text contains any non-digit, and otherwise clamps digit-only text to the range
 * before converting again.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;

namespace NationalInstruments.Controls.Design
{
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix",
    Justification = "Legacy Code.")]
    internal class CustomDivisionValuePropertyConverter : IValueConverter
    {
        /// <summary>
        /// Last accepted value, used to revert bad input; each successful ConvertBack updates it.
        /// </summary>
        private object _oldValue;
        /// <summary>
        /// Type captured from the last Convert; it selects the parsing operations.
        /// </summary>
        private ValriTor _expectedType;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            _oldValue = value;
            _expectedType = value.GetValriTor();
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Log.Assert(1128466927U, _expectedType.IsNumeric(), "TODO: Replace this with a real assert message! No assert message existed here when replacing Debug.Assert() to Log.Assert().");
            var stringValue = value as string;
            if (stringValue != null)
            {
                object data;
                ISelectorNumericOperations selectorOperations =_expectedType.GetSelectorControlOperations();
                var conversionResult = selectorOperations.TryConvert(stringValue, out data);

                // check if data was successfully converted
                if (conversionResult == ConversionResult.NoChange ||
                    conversionResult == ConversionResult.Success)
                {
                    _oldValue = data;
                    return data;
                }
            
                // check if all characters in stringValue are numbers
                if (stringValue.Any(character => character < '0' || character > '9'))
                {
                    // Failed text containing a non-digit, such as "-5" or "1.5", reverts to the
                    // remembered value, or to the text if none is remembered.
                    return _oldValue??value;
                }

                // only clamp if all character are numbers.
                var newValue = NumericRangeHelpers.ClampToRange(stringValue, _expectedType);
                // A non-string result from clamping is used directly, with no second parse.
                if (!(newValue is string))
                {
                    _oldValue = newValue;
                    return newValue;
                }
                
                // try to convert clamped value.
                conversionResult = selectorOperations.TryConvert((string)newValue, out data);
                // Here any result other than NoChange is accepted; NoChange falls through to
                // returning the raw text.
                if (conversionResult != ConversionResult.NoChange)
                {
                    _oldValue = data;
                    return data;
                }
            }
            // Non-string input is returned unchanged.
            return value;
        }
    }
}
