using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Represents a single-precision floating-point control that accepts manual numeric input.
	/// </summary>
	/// <seealso cref="NumericTextBox{TValue}"/>
	/// <seealso cref="NumericTextBoxDouble"/>
	public class NumericTextBoxSingle : NumericTextBox<float>
	{
		/// <summary>
		/// Initializes static metadata for the <see cref="NumericTextBoxSingle"/> type.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static NumericTextBoxSingle()
		{
			// Makes WPF look up the NumericTextBoxSingle style instead of the style for the
			// generic NumericTextBox.
			DefaultStyleKeyProperty.OverrideMetadata(
				typeof(NumericTextBoxSingle),
				new System.Windows.FrameworkPropertyMetadata(typeof(NumericTextBoxSingle)));
		}

		internal override IProxyLicenser LicenseCheck()
		{
			// Licensed under its own type rather than under the generic base type.
			return new WpfStandardLicenser(typeof(NumericTextBoxSingle));
		}
	}
}
