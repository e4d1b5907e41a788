/*
 * Exposes a Number numeric text box as untyped Value, ValueSignaling, Minimum, Maximum and
 * Interval symbols. HTML panels are not supported: every accessor throws NotSupportedException
 * there, either directly or through ThrowUnsupportedIfOnHtml. Otherwise, reads marshal the
 * control's Number properties to native form inside InvokeGetter, and writes convert the incoming
 * value to Number and apply it. Minimum, Maximum and Interval pass the view and the converted
 * value to the SetMinimum, SetMaximum and SetInterval helpers instead of assigning directly.
 */
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;
using System;
using System.Windows;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Proxy for calling members of the NationalInstruments.Controls.NumericTextBox
    /// control through its PanelRuntimeProxy reference.
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("NumericTextBoxProxy")]
    public class NumericTextBoxNumberProxy : NumericTextBoxProxy
    {
        #region Proxied Control Access

        /// <summary>
        /// Re-casts ProxiedObject each time, so a proxied control that is not
        /// NumericTextBase&lt;Number, Number&gt; causes InvalidCastException.
        /// </summary>
        private NumericTextBase<Number, Number> View
        {
            get { return (NumericTextBase<Number, Number>)ProxiedObject; }
        }

        #endregion

        #region Symbol Properties


        /// <summary>
        /// Gets or sets Value.
        /// </summary>
        [GetTypeForDynamicPropertySymbol("Value")]
        public object Value
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    throw new NotSupportedException("No Number support for HTML");
                }

                return InvokeGetter(
                    () => MarshalManagedToNative(View.Value));
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    throw new NotSupportedException("No Number support for HTML");
                }

                // The value is converted before ForceInvokeSetter, so a conversion failure
                // surfaces before any setter is invoked.
                var nativeValue = MarshalNativeToManaged<Number>(value);
                ForceInvokeSetter(
                    () =>
                    {
                        // With a non-null Owner, value-changed events are held off while Value is
                        // assigned; a null Owner leaves them active.
                        using (Owner?.DisableValueChangedEvents())
                        {
                            View.Value = nativeValue;
                        }
                    },
                    setterName: ValuePropertyName);
            }
        }

        /// <summary>
        /// Sets the ValueSignaling
        /// </summary>
        [GetTypeForDynamicPropertySymbol("Value")]
        public object ValueSignaling
        {
            set
            {
                ThrowUnsupportedIfOnHtml();

                var nativeValue = MarshalNativeToManaged<Number>(value);
                ForceInvokeSetter(
                    () =>
                    {
                        // No suppression wraps this assignment, which is how ValueSignaling
                        // differs from Value.
                        View.Value = nativeValue;
                    },
                    setterName: nameof(ValueSignaling));
            }
        }

        /// <summary>
        /// Gets or sets Minimum.
        /// </summary>
        [GetTypeForDynamicPropertySymbol("Value")]
        public object Minimum
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(
                    () => MarshalManagedToNative(View.Minimum));
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                // The conversion happens inside the lambda, so it runs under InvokeSetter, unlike
                // Value where it runs first.
                InvokeSetter(
                    () => SetMinimum(View, MarshalNativeToManaged<Number>(value)));
            }
        }

        /// <summary>
        /// Gets or sets Maximum.
        /// </summary>
        [GetTypeForDynamicPropertySymbol("Value")]
        public object Maximum
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(
                    () => MarshalManagedToNative(View.Maximum));
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                // Any validation is left to SetMaximum; this setter passes the converted value
                // straight through.
                InvokeSetter(
                    () => SetMaximum(View, MarshalNativeToManaged<Number>(value)));
            }
        }

        /// <summary>
        /// Gets or sets Interval.
        /// </summary>
        [GetTypeForDynamicPropertySymbol("Value")]
        public object Interval
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(
                    () => MarshalManagedToNative(View.Interval));
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                // No CanSetInterval check or coercion happens here, unlike the Interval setters of
                // the complex proxies; SetInterval receives the converted value as it is.
                InvokeSetter(
                    () => SetInterval(View, MarshalNativeToManaged<Number>(value)));
            }
        }

        #endregion
    }
}
