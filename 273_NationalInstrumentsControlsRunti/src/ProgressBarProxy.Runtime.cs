using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// This class represents the progress bar front panel object that can be used in the
    /// runtime environment.
    /// </summary>
    [HasLocalizableResources("ProgressBarProxy")]
    public class ProgressBarProxy : NumericControlProxy
    {
        /// <summary>
        /// Gets the recommended resizing mode for the proxied object. This is only used from the panel runtime.
        /// </summary>
        protected override ResizingMode ResizingMode
        {
            get
            {
                // Only the radial progress bar keeps its proportions when resized; other bars are
                // sized manually.
                if (ProxiedObject is LVRadialProgressBar)
                {
                    return ResizingMode.Fit;
                }
                return ResizingMode.Manual;
            }
        }

        /// <summary>
        /// Gets or sets the value of the object in the runtime environment and pushes the updated value back into the GUI.
        /// </summary>
        public double Value
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    // HTML panels keep the value on the page, so it is read from there rather than
                    // from the WPF control.
                    return GetHtmlProperty<double>(ValuePropertyName);
                }

                // This reads ValidatedValue, so the value returned is the one the control
                // accepted, not necessarily the one last written.
                return InvokeGetter(() => ((LVProgressBar)ProxiedObject).ValidatedValue);
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    SetPackedHtmlValueProperty(ValuePropertyName, value);
                    return;
                }

                //Flag the Owner that ValueChanged should not be fired in response to subsequent ValidatedValue changes
                ForceInvokeSetter(() =>
                {
                    // The owner is told to skip the ValueChanged event for this write, which is
                    // what separates this setter from ValueSignaling.
                    using (Owner?.DisableValueChangedEvents())
                    {
                        ((LVProgressBar)ProxiedObject).ValidatedValue = value;
                    }
                }, ValuePropertyName);
            }
        }

        /// <summary>
        /// Sets the value of the object in the runtime environment without pushing the updated value back into the GUI.
        /// </summary>
        public double ValueSignaling
        {
            set
            {
                if (IsOnHtmlPanel)
                {
                    SetPackedHtmlValueSignalingProperty(ValuePropertyName, value);
                    return;
                }

                // Value-changed events stay enabled, so the owner still sees this change.
                ForceInvokeSetter(() => ((LVProgressBar)ProxiedObject).ValidatedValue = value);
            }
        }
    }
}
