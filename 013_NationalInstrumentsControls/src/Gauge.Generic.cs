using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Represents a circular arc pointing device.
	/// </summary>
	/// <typeparam name="TData">The type of data controlled by the <see cref="Gauge{TData}"/>.</typeparam>
	/// <remarks>
	/// The Gauge depicts a value along a circular arc.  
	/// 
	/// The Gauge can display the value like a meter, with the entire arc filled up to the current pointer
	/// position. The TargetMarker can be used to indicate a second value, as long as it lies between 
	/// the Start and Stop angles - the TargetMarker cannot be positioned outside of the arc. The TargetMarkers
	/// style can be configured to display no marker by providing a null ControlTemplate.
	/// 
	/// The interaction mode can be configured so that the user can interact with the Meter. However,
	/// by default, interactions are disallowed.  This interaction behavior is configured using the 
	/// <see cref="NumericPointer{TValue, TOffset}.InteractionModeProperty"/>.
	/// </remarks>
	public class Gauge<TData> : RadialNumericPointer<TData, TData>
	{
		/// <summary>
		/// Each closed generic type is licensed under its own type object.
		/// </summary>
		internal override IProxyLicenser LicenseCheck()
		{
			return new WpfStandardLicenser(typeof(Gauge<TData>));
		}
	}
}
