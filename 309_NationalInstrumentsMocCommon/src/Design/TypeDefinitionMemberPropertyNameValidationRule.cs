/*
 * Rejects a property name that is null, empty or only white space, and accepts every other string.
 */
using System.Globalization;
using System.Windows.Controls;

namespace NationalInstruments.MocCommon.Design
{
	internal sealed class TypeDefinitionMemberPropertyNameValidationRule : ValidationRule
	{
		#region ValidationRule Overrides

		public override ValidationResult Validate(object value, CultureInfo cultureInfo)
		{
			// The cast throws if the value is a non-null object that is not a string.
			if (string.IsNullOrWhiteSpace((string)value))
			{
				return new ValidationResult(false, "Invalid Property name");
			}

			return new ValidationResult(true, null);
		}

		#endregion
	}
}
