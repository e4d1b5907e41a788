/*
 * Exposes a ComplexNumber numeric text box to the panel runtime as untyped Value, ValueSignaling
 * and Interval symbols. Each accessor first rejects HTML panels with NotSupportedException, then
 * reaches the control through View and converts between the native form and ComplexNumber with
 * MarshalManagedToNative and MarshalNativeToManaged. Reads go through InvokeGetter, and writes go
 * through ForceInvokeSetter or InvokeSetter.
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
    public class NumericTextBoxComplexNumberProxy : NumericTextBoxProxy
    {
        #region Proxied Control Access

        /// <summary>
        /// Casts ProxiedObject on every access, so a proxied control of any other NumericTextBase
        /// type fails with InvalidCastException.
        /// </summary>
        private NumericTextBase<ComplexNumber, ComplexNumber> View
        {
            get { return (NumericTextBase<ComplexNumber, ComplexNumber>)ProxiedObject; }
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

                // The conversion runs before the setter is invoked, so a value that cannot be
                // converted throws without touching the control.
                var nativeValue = MarshalNativeToManaged<ComplexNumber>(value);
                ForceInvokeSetter(
                    () =>
                    {
                        // Owner may be null, and a using on a null value skips disposal, so the
                        // assignment still runs but with no event suppression.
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
                if (IsOnHtmlPanel)
                {
                    throw new NotSupportedException("No Number support for HTML");
                }

                var nativeValue = MarshalNativeToManaged<ComplexNumber>(value);
                ForceInvokeSetter(
                    () =>
                    {
                        // No value-changed suppression wraps this assignment, which is what
                        // separates it from the Value setter apart from the setter name.
                        View.Value = nativeValue;
                    },
                    setterName: nameof(ValueSignaling));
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
                
                var nativeValue = MarshalNativeToManaged<ComplexNumber>(value);
                // When CanSetInterval rejects the value, the setter returns without calling
                // InvokeSetter and the interval stays as it was.
                if (CanSetInterval(nativeValue))
                {
                    // The coerced result is cast back to ComplexNumber, so
                    // CoercePositiveInfiniteValue must return that type for this input.
                    InvokeSetter(
                        () => View.Interval = (ComplexNumber)CoercePositiveInfiniteValue(nativeValue));
                }
            }
        }

        #endregion
    }
}
