using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Represents a double-precision floating-point uninteractive, linear indicator.
	/// </summary>
	/// <seealso cref="Tank{TData}"/>
	/// <seealso cref="SliderDouble"/>
	/// <seealso cref="MeterDouble"/>
	/// <seealso cref="KnobDouble"/>
	public class TankDouble : Tank<double>
	{
		/// <summary>
		/// Initializes static metadata for the <see cref="TankDouble"/> type.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static TankDouble()
		{
			// Makes WPF look up the TankDouble style instead of the style for the generic Tank.
			DefaultStyleKeyProperty.OverrideMetadata(
				typeof(TankDouble),
				new System.Windows.FrameworkPropertyMetadata(typeof(TankDouble)));
		}

		internal override IProxyLicenser LicenseCheck()
		{
			// Licensed under its own type rather than under Tank<double>.
			return new WpfStandardLicenser(typeof(TankDouble));
		}
	}
}
