using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Represents an uninteractive, circular arc for fill based indicators.
	/// </summary>
	/// <typeparam name="TData">The type of data to two-dimensionally represent.</typeparam>
	/// <remarks>
	/// The Meter template depicts a value along a circular arc.
	/// 
	/// The Meter can display the value like a normal analog meter, with the whole of the arc filled
	/// up to the current pointer position, or indicate the value using just the pointer.  The user can
	/// configure the angle at which the Meter pointer is directed when the value is at Minimum and the
	/// angle at which the pointer is directed when the value is at its Maximum.  For most normal uses,
	/// the Meter can be configured to indicate a value covering the entire range of angles that is
	/// predefined by the PointerTemplate.
	/// 
	/// The interaction mode can be configured so that the user can interact with the Meter. However,
	/// by default, interactions are disallowed (configured via the InteractionModeProperty).
	/// </remarks>
	/// <seealso cref="MeterDouble"/>
	[SuppressMessage("Microsoft.Design", "CA1010:Collections should implement generic interface", Justification = "Moving to roslyn")]
	[SuppressMessage("Microsoft.Design", "CA1710:Rename NationalInstruments.Controls.Meter<TData> to end in 'Collection'.", Justification = "Moving to roslyn")]
	public class Meter<TData> : RadialNumericPointer<TData, TData>
	{
		/// <summary>
		/// Each closed generic type is licensed under its own type object.
		/// </summary>
		internal override IProxyLicenser LicenseCheck()
		{
			return new WpfStandardLicenser(typeof(Meter<TData>));
		}
	}
}
