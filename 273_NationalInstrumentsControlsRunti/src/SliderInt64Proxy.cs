using System;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
	/// <summary>
	/// Type instantiated when the front panel runtime process links in
	/// a "NationalInstruments.Controls.SliderInt64" control reference.
	/// This is a trivial transition to SliderControlProxy
	/// </summary>
	[HiddenInClassHierarchyAttribute]
	[HasLocalizableResources("SliderProxy")]
	public class SliderInt64Proxy : SliderControlProxy
	{
		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		/// <value>The value.</value>
		public long Value
		{
			// Int64 spans -9223372036854775808 to 9223372036854775807. The type argument is the
			// only thing that sets this proxy apart.
			get { return GetNumericControlValue<Int64>(); }
			set { SetNumericControlValue(value); }
		}

		/// <summary>
		/// Sets the value signaling.
		/// </summary>
		/// <value>The value signaling.</value>
		public long ValueSignaling
		{
			// Write-only, so read the value back through Value. The Value setter skips the
			// signaling path that this one takes.
			set { SetNumericControlValueSignaling(value); }
		}
	}
}
