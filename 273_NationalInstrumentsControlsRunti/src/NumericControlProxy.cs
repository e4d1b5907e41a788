using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

#nullable enable

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Provides a view into a NumericControl control.
    /// </summary>
    [HasLocalizableResources("NumericControlProxy")]
    public class NumericControlProxy : ControlProxy
    {
        /// <summary>
        /// The type arguments do not matter here; nameof yields just "Value", and browser panels
        /// use that same name as the property key.
        /// </summary>
        protected const string ValuePropertyName = nameof(NumericControl<double, double>.Value);

        /// <summary>
        /// Sets the value of the control without triggering a new generation.
        /// This copies the API for the Indicator MethodKind in the CLD.
        /// </summary>
        /// <param name="newValue">The new value to set to the control</param>
        protected void SetNumericControlValueSignaling<T>(T newValue)
        {
            if (IsOnHtmlPanel)
            {
                SetPackedHtmlValueSignalingProperty(ValuePropertyName, newValue);
            }
            else
            {
                // Unlike SetNumericControlValue, value-changed events are left on here, so this
                // write is reported like a user edit.
                ForceInvokeSetter(() => ((NumericControl<T, T>)ProxiedObject).Value = newValue, false, true);
            }
        }

        /// <summary>
        /// Gets the value of the control without triggering a new generation.
        /// This copies the API for the Get MethodKind in the CLD.
        /// </summary>
        /// <returns>The current value of the control</returns>
        protected T GetNumericControlValue<T>() =>
            IsOnHtmlPanel
                ? GetHtmlProperty<T>(ValuePropertyName)
                : InvokeGetter(() => ((NumericControl<T, T>)ProxiedObject).Value);

        /// <summary>
        /// Sets the value of the control triggering a new generation when the value has changed.
        /// This copies the API for the Control MethodKind in the CLD.
        /// </summary>
        /// <param name="newValue">The new value to set to the control</param>
        protected void SetNumericControlValue<T>(T newValue)
        {
            if (IsOnHtmlPanel)
            {
                SetPackedHtmlValueProperty(ValuePropertyName, newValue);
            }
            else
            {
                ForceInvokeSetter(() =>
                {
                    // Owner may be null, in which case the using block gets nothing to dispose and
                    // events are not suppressed.
                    using (Owner?.DisableValueChangedEvents())
                    {
                        ((NumericControl<T, T>)ProxiedObject).Value = newValue;
                    }
                }, false, true);
            }
        }
    }
}
