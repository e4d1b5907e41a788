using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Represents a double-precision floating-point uninteractive, circular arc for fill based indicators.
	/// </summary>
	/// <seealso cref="Meter{Double}"/>
	/// <seealso cref="SliderDouble"/>
	/// <seealso cref="TankDouble"/>
	/// <seealso cref="KnobDouble"/>
	public class MeterDouble : Meter<double>
	{
		/// <summary>
		/// The public parameterless constructor allows creation from XAML.
		/// </summary>
		public MeterDouble()
		{ }

		/// <summary>
		/// Initializes static metadata for the <see cref="MeterDouble"/> type.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static MeterDouble()
		{
			// Makes WPF look up the MeterDouble style instead of the style for the generic Meter.
			DefaultStyleKeyProperty.OverrideMetadata(
				typeof(MeterDouble),
				new FrameworkPropertyMetadata(typeof(MeterDouble)));
		}

		internal override IProxyLicenser LicenseCheck()
		{
			// Licensed under its own type rather than under Meter<double>.
			return new WpfStandardLicenser(typeof(MeterDouble));
		}
	}
}
