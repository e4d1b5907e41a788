using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Represents a double-precision floating-point linear pointing device.
	/// </summary>
	/// <seealso cref="Slider{TData}"/>
	/// <seealso cref="TankDouble"/>
	/// <seealso cref="MeterDouble"/>
	/// <seealso cref="KnobDouble"/>
	public class SliderDouble : Slider<double>
	{
		/// <summary>
		/// Initializes static metadata for the <see cref="SliderDouble"/> type.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static SliderDouble()
		{
			// Makes WPF look up the SliderDouble style instead of the style for the generic
			// Slider.
			DefaultStyleKeyProperty.OverrideMetadata(
				typeof(SliderDouble),
				new System.Windows.FrameworkPropertyMetadata(typeof(SliderDouble)));
		}

		internal override IProxyLicenser LicenseCheck()
		{
			// Licensed under its own type rather than under Slider<double>.
			return new WpfStandardLicenser(typeof(SliderDouble));
		}
	}
}
