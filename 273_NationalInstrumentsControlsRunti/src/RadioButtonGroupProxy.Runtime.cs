using System;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Represents a RadioButtonGroup in the runtime environment.
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("RadioButtonGroupProxy")]
    public class RadioButtonGroupProxy : RadioButtonGroupBaseProxy
    {
        private const string _valuePropertyName = "Value";
        /// <summary>
        /// The subtype is read once at Initialize and decides how the HTML value is typed.
        /// </summary>
        private RuntimeAttachedProperties.SelectorSubType _selectorSubType;

        /// <summary>
        /// The key to get the brush that should be used to color the background of the selected button.
        /// </summary>
        public const string SelectedButtonBackgroundBrushKey = "true_dynamic";

        /// <summary>
        /// The key to get the brush that should be used to color the background of the unselected buttons.
        /// </summary>
        public const string UnselectedButtonBackgroundBrushKey = "brush_false";

        /// <inheritdoc />
        protected override void Initialize(Composition.ICompositionHost host, DependencyObject control, FrontPanelRuntimeOwner owner)
        {
            base.Initialize(host, control, owner);
            // The subtype must be read after base initialization, since it is read from
            // ProxiedObject.
            _selectorSubType = RuntimeAttachedProperties.GetSelectorSubType(ProxiedObject);
        }

        /// <summary>
        /// Gets or sets the value as uint of the selector in the runtime environment.
        /// Also pushes the updated value back into the GUI.
        /// </summary>
        [GetTypeForDynamicPropertySymbol(_valuePropertyName)]
        public object Value
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    switch (_selectorSubType)
                    {
                        case RuntimeAttachedProperties.SelectorSubType.UInt8:
                            // The value is boxed as its own unsigned width: for example, a UInt8
                            // selector returns a byte, not a uint.
                            return GetHtmlProperty<byte>(_valuePropertyName);

                        case RuntimeAttachedProperties.SelectorSubType.UInt16:
                            return GetHtmlProperty<ushort>(_valuePropertyName);

                        case RuntimeAttachedProperties.SelectorSubType.UInt32:
                            return GetHtmlProperty<uint>(_valuePropertyName);

                        default:
                            // An unknown subtype is only logged, and the value is then read from
                            // the WPF selector even on an HTML panel.
                            Log.ReportError(4195235880, "{0} type does not has a corresponding enum type.", _selectorSubType);
                            break;
                    }
                }

                return InvokeGetter(() =>
                {
                    var selector = (LVSelector)ProxiedObject;
                    // The selected button's index is returned as the value.
                    return (uint)selector.SelectedIndex;
                });
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    SetPackedHtmlValueProperty(_valuePropertyName, value);
                    return;
                }

                ForceInvokeSetter(() =>
                {
                    var selector = (LVSelector)ProxiedObject;
                    // Convert.ToUInt32 throws for negative or too-large numbers and for values it
                    // cannot convert, before SelectedIndex is changed.
                    selector.SelectedIndex = (int)Convert.ToUInt32(value);
                });
            }

        }

        /// <summary>
        /// Sets the value of the selector in the runtime environment without pushing the updated value back into the GUI.
        /// </summary>
        [GetTypeForDynamicPropertySymbol(_valuePropertyName)]
        public object ValueSignaling
        {
            set
            {
                if (IsOnHtmlPanel)
                {
                    SetPackedHtmlValueSignalingProperty(_valuePropertyName, value);
                    return;
                }

                ForceInvokeSetter(() =>
                {
                    var selector = (LVSelector)ProxiedObject;
                    // Same conversion as the Value setter; without a value-changed scope,
                    // listeners on the owner see the change.
                    selector.SelectedIndex = (int)Convert.ToUInt32(value);
                });
            }
        }

        /// <summary>
        /// Returns a reasonable default resizing mode.
        /// </summary>
        protected override ResizingMode ResizingMode
        {
            get
            {
                // The group is resized from its top center.
                return ResizingMode.TopCenter;
            }
        }
    }
}
