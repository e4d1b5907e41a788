using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Represents a double-precision floating-point circular arc used to adjust a value.
	/// </summary>
	/// <seealso cref="Knob{TData}"/>
	/// <seealso cref="SliderDouble"/>
	/// <seealso cref="TankDouble"/>
	/// <seealso cref="MeterDouble"/>
	public class KnobDouble : Knob<double>
	{
		/// <summary>
		/// Initializes static metadata for the <see cref="KnobDouble"/> type.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static KnobDouble()
		{
			// Makes WPF look up the KnobDouble style instead of the style for the generic Knob.
			DefaultStyleKeyProperty.OverrideMetadata(
				typeof(KnobDouble),
				new System.Windows.FrameworkPropertyMetadata(typeof(KnobDouble)));
		}

		public KnobDouble()
		{ }

		/// <summary>
		/// Licensed under its own type rather than under Knob&lt;double&gt;.
		/// </summary>
		internal override IProxyLicenser LicenseCheck()
		{
			return new WpfStandardLicenser(typeof(KnobDouble));
		}
	}
}
