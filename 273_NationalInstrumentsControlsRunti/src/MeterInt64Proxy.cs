using System.Diagnostics.CodeAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
	/// <summary>
	/// Proxy class for <see cref="NationalInstruments.Controls.MeterInt64"/>
	/// </summary>
	[HiddenInClassHierarchy]
	[HasLocalizableResources("MeterProxy")]
	public class MeterInt64Proxy : MeterControlProxy
	{
		/// <summary>Gets or sets the value on the LabVIEW Block Diagram.</summary>
		public long Value
		{
			get
			{
				// The shared helper converts the control value to long.
				return this.GetNumericControlValue<long>();
			}
			set
			{
				this.SetNumericControlValue<long>(value);
			}
		}

		/// <summary>
		/// Sets the <see cref="Value"/> property with "signaling" suppressed.
		/// </summary>
		/// <remarks>
		/// Suppressing "signaling" means generating the appropriate change events for the 
		/// target control and only its associated terminal. This prevents the all generated controls from receiving 
		/// notifications after a change is made. This is important for breaking out of rebinding loops that can 
		/// occur if a diagram constant and a control are bound to a reference's value simulaneously.
		/// </remarks>
		public long ValueSignaling
		{
			set
			{
				// The signaling helper limits change events to this control and its terminal.
				this.SetNumericControlValueSignaling<long>(value);
			}
		}
	}
}
