using NationalInstruments.Controls.Runtime;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
	/// <summary>
	/// Type instantiated when the front panel runtime process links in
	/// a "NationalInstruments.Controls.SliderSingle" control reference.
	/// This is a trivial transition to SliderControlProxy
	/// </summary>
	[HiddenInClassHierarchyAttribute]
	[HasLocalizableResources("SliderProxy")]
	public class SliderSingleProxy : SliderControlProxy
	{
		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		/// <value>The value.</value>
		public float Value
		{
			// The type argument is float here. Each slider proxy repeats this pattern with its own
			// numeric type.
			get { return GetNumericControlValue<float>(); }
			set { SetNumericControlValue(value); }
		}

		/// <summary>
		/// Sets the value signaling.
		/// </summary>
		/// <value>The value signaling.</value>
		public float ValueSignaling
		{
			// Write-only, so read the value back through Value. The Value setter skips the
			// signaling path that this one takes.
			set { SetNumericControlValueSignaling(value); }
		}
	}
}
