using System.Diagnostics.CodeAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
	/// <summary>
	/// Proxy class for <see cref="NationalInstruments.Controls.Meter32"/>
	/// </summary>
	[HiddenInClassHierarchy]
	[HasLocalizableResources("MeterProxy")]
	public class MeterSingleProxy : MeterControlProxy
	{
		/// <summary>Gets or sets the value on the LabVIEW Block Diagram.</summary>
		public float Value
		{
			get
			{
				// The shared helper converts the control value to float.
				return this.GetNumericControlValue<float>();
			}
			set
			{
				this.SetNumericControlValue<float>(value);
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
		public float ValueSignaling
		{
			set
			{
				// The signaling helper limits change events to this control and its terminal.
				this.SetNumericControlValueSignaling<float>(value);
			}
		}
	}
}
