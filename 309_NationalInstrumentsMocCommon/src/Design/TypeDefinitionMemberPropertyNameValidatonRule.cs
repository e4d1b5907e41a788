/*
 * A WPF rule that rejects property names that are null, empty or whitespace and accepts any other
 * string.
 */
using System.Globalization;
using System.Windows.Controls;

namespace NationalInstruments.MocCommon.Design
{
    internal class TypeDefinitionMemberPropertyNameValidatonRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // The direct cast expects value to be a string or null.
            if (string.IsNullOrWhiteSpace((string)value))
            {
                return new ValidationResult(false, "Invalid Property name");
            }
            return new ValidationResult(true, null);
        }
    }
}
