/*
 * Exposes a ComplexSingle numeric text box as untyped Value, Interval and ValueSignaling symbols,
 * with two paths through each accessor. On an HTML panel the value travels as a packed 64-bit
 * handle: getters read the HTML property and return it as Int64, and setters unbox the incoming
 * value as a long and wrap it in an IntPtr. Otherwise the control is reached through View, and
 * values are marshalled to and from ComplexSingle.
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
    public class NumericTextBoxComplexSingleProxy : NumericTextBoxProxy
    {
        #region Proxied Control Access

        /// <summary>
        /// The cast is repeated on each access, so any other proxied type raises
        /// InvalidCastException.
        /// </summary>
        private NumericTextBase<ComplexSingle, ComplexSingle> View
        {
            get { return (NumericTextBase<ComplexSingle, ComplexSingle>)ProxiedObject; }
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
                    // The HTML branch returns a long rather than a marshalled ComplexSingle, so
                    // callers receive the packed form here.
                    return GetHtmlProperty(ValuePropertyName, ValueTypeDescriptor).ToInt64();
                }

                return InvokeGetter(
                    () => MarshalManagedToNative(View.Value));
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    // The (long) cast unboxes, so on HTML panels value must be a boxed long; any
                    // other boxed type throws InvalidCastException.
                    SetPackedHtmlValueProperty(ValuePropertyName, ValueTypeDescriptor, new IntPtr((long)value));
                    return;
                }

                var nativeValue = MarshalNativeToManaged<ComplexSingle>(value);
                ForceInvokeSetter(
                    () =>
                    {
                        // Suppresses value-changed events around the assignment when an owner
                        // exists; ValueSignaling performs the same assignment without this.
                        using (Owner?.DisableValueChangedEvents())
                        {
                            View.Value = nativeValue;
                        }
                    },
                    setterName: ValuePropertyName);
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
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty(nameof(Interval), ValueTypeDescriptor).ToInt64();
                }

                return InvokeGetter(
                    () => MarshalManagedToNative(View.Interval));
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    // Uses the Interval property name with the general packed setter, passing
                    // false, while Value uses the dedicated packed value setter.
                    InvokeSetPackedHtmlProperty(nameof(Interval), ValueTypeDescriptor, new IntPtr((long)value), false);
                    return;
                }
                
                var nativeValue = MarshalNativeToManaged<ComplexSingle>(value);
                // A value rejected by CanSetInterval is dropped without any error.
                if (CanSetInterval(nativeValue))
                {
                    InvokeSetter(
                        () => View.Interval = (ComplexSingle)CoercePositiveInfiniteValue(nativeValue));
                }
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
                    // Sends the value through the signaling variant of the packed setter but under
                    // ValuePropertyName, so Value and ValueSignaling both target the same HTML
                    // property.
                    SetPackedHtmlValueSignalingProperty(ValuePropertyName, ValueTypeDescriptor, new IntPtr((long)value));
                    return;
                }

                var nativeValue = MarshalNativeToManaged<ComplexSingle>(value);
                ForceInvokeSetter(
                    () =>
                    {
                        View.Value = nativeValue;
                    },
                    setterName: nameof(ValueSignaling));
            }
        }
        #endregion
    }
}
