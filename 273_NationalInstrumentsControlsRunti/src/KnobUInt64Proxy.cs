using System;
using System.Windows;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;
// The knob's own control: 013's KnobUInt64 is the numeric pointer these proxies read and write.
using NumericPointerControl = NationalInstruments.Controls.KnobUInt64;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Proxy class for <see cref="NationalInstruments.Controls.KnobUInt64"/>
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("KnobProxy")]
    public class KnobUInt64Proxy : RadialNumericPointerProxy
    {
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public UInt64 Value
        {
            get
            {
                // This knob has no web-hosted counterpart, so every access on an HTML panel is
                // rejected before the control is touched.
                ThrowUnsupportedIfOnHtml();
                // The control stores its value as a wider numeric type, and the explicit cast
                // narrows it back to UInt64 on read.
                return InvokeGetter<UInt64>(() => 
                {
                    return (UInt64)((NumericPointerControl)ProxiedObject).Value;
                });
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                // Two flags are passed positionally here, unlike the named arguments used by other
                // proxies. Keep their order in step with the other knob proxies.
                ForceInvokeSetter(() =>
                {
                    ((NumericPointerControl)ProxiedObject).Value = value;
                },
                false,
                true,
                ValuePropertyName
                );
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
        public UInt64 ValueSignaling
        {
            set
            {
                ThrowUnsupportedIfOnHtml();
                // The property name "ValueSignaling", not ValuePropertyName, tells the setter
                // machinery to raise change events only for this control and its terminal.
                ForceInvokeSetter(() => { ((NumericPointerControl)ProxiedObject).Value = value; }, false, true, "ValueSignaling");
            }
        }
    }
}
