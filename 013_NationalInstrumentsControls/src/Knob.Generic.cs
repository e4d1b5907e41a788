using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Represents a circular arc used to adjust the value of something.
	/// </summary>
	/// <typeparam name="TData">The type of data offered by the <see cref="Knob{TData}"/>.</typeparam>
	/// <remarks>
	/// The Knob template depicts a value along a circular arc.
	/// 
	/// The Start and Stop angles specify the angles of the arc where Minimum and Maximum of the data
	/// maps.
	/// 
	/// By default, the Knob is configured to allow the end user to adjust the value. To prohibit the
	/// user from adjusting the value, the <see name="InteractionMode"/> must be configured so that it
	/// does not contain the bit corresponding to the input the user is attempting to use.
	/// </remarks>
	[SuppressMessage("Microsoft.Design", "CA1010:Collections should implement generic interface", Justification = "Moving to roslyn")]
	[SuppressMessage("Microsoft.Design", "CA1710:Rename NationalInstruments.Controls.Knob<TData> to end in 'Collection'.", Justification = "Moving to roslyn")]
	public partial class Knob<TData> : RadialNumericPointer<TData, TData>
	{
		/// <summary>
		/// Unlike Gauge and Meter, which leave interaction off, a Knob accepts arrow keys, drag,
		/// the scroll wheel and range editing by default.
		/// </summary>
		static Knob()
		{
			// Override default interaction modes.
			InteractionModeProperty.OverrideMetadata(
				typeof(Knob<TData>),
				new FrameworkPropertyMetadata(
					NumericPointerInteractionModes.ArrowKeys |
					NumericPointerInteractionModes.Drag |
					NumericPointerInteractionModes.ScrollWheel |
					NumericPointerInteractionModes.EditRange));
		}

		/// <summary>
		/// Each closed generic type is licensed under its own type object.
		/// </summary>
		internal override IProxyLicenser LicenseCheck()
		{
			return new WpfStandardLicenser(typeof(Knob<TData>));
		}
	}
}
