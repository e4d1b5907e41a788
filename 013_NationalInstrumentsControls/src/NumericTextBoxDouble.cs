using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Represents a double-precision floating-point control that accepts manual numeric input.
	/// </summary>
	/// <seealso cref="NumericTextBox{TValue}"/>
	/// <seealso cref="NumericTextBoxSingle"/>
	public class NumericTextBoxDouble : NumericTextBox<double>
	{
		/// <summary>
		/// Initializes static metadata for the <see cref="NumericTextBoxDouble"/> type.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static NumericTextBoxDouble()
		{
			// Makes WPF look up the NumericTextBoxDouble style instead of the style for the
			// generic NumericTextBox.
			DefaultStyleKeyProperty.OverrideMetadata(
				typeof(NumericTextBoxDouble),
				new System.Windows.FrameworkPropertyMetadata(typeof(NumericTextBoxDouble)));
		}

		internal override IProxyLicenser LicenseCheck()
		{
			// Licensed under its own type rather than under the generic base type.
			return new WpfStandardLicenser(typeof(NumericTextBoxDouble));
		}
	}
}
