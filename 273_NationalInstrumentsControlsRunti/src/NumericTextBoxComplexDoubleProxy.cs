/*
 * Proxies a complex-double numeric text box, exchanging Value, Interval and ValueSignaling with
 * callers as boxed long handles instead of typed numbers. On an HTML panel the long is wrapped in
 * an IntPtr for the packed HTML calls. Otherwise it is converted with MarshalNativeToManaged or
 * MarshalManagedToNative and applied to the view returned by View.
 */
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;
using System;
namespace NationalInstruments.Controls.Runtime
{
    #region NumericTextBoxComplexDoubleProxy
    /// <summary>
    /// Runtime for NumericTextBoxComplexDoubleProxy
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("NumericTextBoxProxy")]
    public class NumericTextBoxComplexDoubleProxy : NumericTextBoxProxy
    {
        /// <summary>
        /// Casts ProxiedObject anew on every access; no cast view is stored.
        /// </summary>
        private NationalInstruments.Controls.Primitives.NumericTextBase<ComplexDouble, ComplexDouble> View
        {
            get
            {
                return (NumericTextBase<ComplexDouble, ComplexDouble>)ProxiedObject;
            }
        }

        [GetTypeForDynamicPropertySymbol("Value")]
        public object Value
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    // Both branches of this getter return a boxed long.
                    return GetHtmlProperty(ValuePropertyName, ValueTypeDescriptor).ToInt64();
                }

                return InvokeGetter<long>(() => MarshalManagedToNative(View.Value));
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    // Unboxing with (long) needs a boxed long exactly. A boxed int, for example,
                    // throws InvalidCastException.
                    SetPackedHtmlValueProperty(ValuePropertyName, ValueTypeDescriptor, new IntPtr((long)value));
                    return;
                }

                // The conversion runs before the delegate is built, so the lambda captures the
                // converted ComplexDouble.
                ComplexDouble physicalValue = MarshalNativeToManaged<ComplexDouble>(value);

                ForceInvokeSetter(
                    () =>
                    {
                        // A using block accepts null, so when Owner is null the assignment still
                        // runs, just without the event suppression.
                        using (Owner?.DisableValueChangedEvents())
                        {
                            View.Value = physicalValue;
                        }
                    },
                    false,
                    true,
                    ValuePropertyName);
            }
        }

        [GetTypeForDynamicPropertySymbol("Value")]
        public object Interval
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty("Interval", ValueTypeDescriptor).ToInt64();
                }

                return InvokeGetter<long>(() => MarshalManagedToNative(View.Interval));
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    // This HTML branch skips the CanSetInterval check applied on the other route.
                    InvokeSetPackedHtmlProperty("Interval", ValueTypeDescriptor, new IntPtr((long)value), false);
                    return;
                }

                var interval = MarshalNativeToManaged<ComplexDouble>(value);

                // When CanSetInterval returns false, the setter changes nothing and raises no
                // error.
                if (CanSetInterval(interval))
                {
                    InvokeSetter(() => View.Interval = (ComplexDouble)CoercePositiveInfiniteValue(interval));
                }
            }
        }

        /// <summary>
        /// Shares the "Value" symbol with Value and Interval.
        /// </summary>
        [GetTypeForDynamicPropertySymbol("Value")]
        public object ValueSignaling
        {
            set
            {
                if (IsOnHtmlPanel)
                {
                    SetPackedHtmlValueSignalingProperty(ValuePropertyName, ValueTypeDescriptor, new IntPtr((long)value));
                    return;
                }

                ComplexDouble physicalValue = MarshalNativeToManaged<ComplexDouble>(value);

                // Set the value directly without checking canSetValue and suppressing change event notification.
                ForceInvokeSetter(() => View.Value = physicalValue);
            }
        }
    }
    #endregion
}
