using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Represents a double-precision floating-point circular arc pointing device.
	/// </summary>
	/// <seealso cref="Gauge{TData}"/>
	/// <seealso cref="SliderDouble"/>
	/// <seealso cref="MeterDouble"/>
	/// <seealso cref="KnobDouble"/>
	public class GaugeDouble : Gauge<double>
	{
		/// <summary>
		/// The public parameterless constructor allows creation from XAML.
		/// </summary>
		public GaugeDouble()
		{ }

		/// <summary>
		/// Initializes static metadata for the <see cref="GaugeDouble"/> type.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static GaugeDouble()
		{
			// Without this the default style of the generic base would be used and the
			// double-specific template would never apply.
			DefaultStyleKeyProperty.OverrideMetadata(
				typeof(GaugeDouble),
				new FrameworkPropertyMetadata(typeof(GaugeDouble)));
		}

		internal override IProxyLicenser LicenseCheck()
		{
			// Licensed under its own type rather than under Gauge<double>.
			return new WpfStandardLicenser(typeof(GaugeDouble));
		}
	}
}
