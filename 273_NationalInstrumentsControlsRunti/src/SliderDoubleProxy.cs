using NationalInstruments.Controls.Runtime;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
	/// <summary>
	/// Type instantiated when the front panel runtime process links in
	/// a "NationalInstruments.Controls.SliderDouble" control reference.
	/// This is a trivial transition to SliderControlProxy
	/// </summary>
	[HiddenInClassHierarchyAttribute]
	[HasLocalizableResources("SliderProxy")]
	public class SliderDoubleProxy : SliderControlProxy
	{
		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		/// <value>The value.</value>
		public double Value
		{
			// The type argument is double here. Each slider proxy repeats this pattern with its
			// own numeric type.
			get { return GetNumericControlValue<double>(); }
			set { SetNumericControlValue(value); }
		}

		/// <summary>
		/// Sets the value signaling.
		/// </summary>
		/// <value>The value signaling.</value>
		public double ValueSignaling
		{
			// Write-only, so read the value back through Value. The Value setter skips the
			// signaling path that this one takes.
			set { SetNumericControlValueSignaling(value); }
		}
	}
}
