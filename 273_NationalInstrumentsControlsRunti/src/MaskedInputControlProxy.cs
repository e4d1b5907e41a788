using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
	/// <summary>
	/// Proxy class for <see cref="NationalInstruments.Controls.LVPasswordBox"/>
	/// </summary>
	[HasLocalizableResources("MaskedInputControlProxy")]
	public class MaskedInputControlProxy : ControlProxy
	{ 
       /// <summary>Sets the <see cref="Value"/> on the LabVIEW Block Diagram with "signaling" suppressed.</summary>
        /// <remarks>
        /// Suppressing "signaling" means generating the appropriate change events for the 
        /// target control and only its associated terminal. This prevents the all generated controls from receiving 
        /// notifications after a change is made. This is important for breaking out of rebinding loops that can 
        /// occur if a diagram constant and a control are bound to a reference's value simulaneously.
        /// </remarks>
        public string ValueSignaling
        {
            //The setter is called internally to update the reference when the control value changes. However
            //to eliminate global events, we need to suppress change events
            set 
            {
                ThrowUnsupportedIfOnHtml();
                // The password is assigned without disabling value-changed events, and the change
                // is reported under "ValueSignaling".
                ForceInvokeSetter(() => { ((LVPasswordBox)ProxiedObject).Password = value; }, setterName: "ValueSignaling");
            }
        }

        /// <summary>Gets or sets the value on the LabVIEW Block Diagram.</summary>
		public string Value
		{
			get 
			{
				ThrowUnsupportedIfOnHtml();
				return InvokeGetter<string>(() => 
				{
					return ((LVPasswordBox)ProxiedObject).Password;
				});
			}
			set 
			{ 
				ThrowUnsupportedIfOnHtml();
				//Pass false for the signaling parameter such that events are generated for all views, 
				//and not just the one whose value changed.
				ForceInvokeSetter(() => 
                {
                    // Value-changed events are suppressed while the password is written. A null
                    // Owner skips the suppression.
                    using (Owner?.DisableValueChangedEvents())
                    {
                        ((LVPasswordBox)ProxiedObject).Password = value;
                    }
                }, setterName: "Value");
			}
		}
	}
}
