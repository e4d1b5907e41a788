using System;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// This class is responsible for creating our implementations of check box and radio controls in the
    /// runtime environment.
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("CheckBoxProxy")]
    public class CheckBoxProxy : BooleanControlProxy
    {
        /// <summary>
        /// This is the name of resource dictionary key for check mark path's brush.
        /// </summary>
        public const string CheckMarkBrushKey = "brush04";

        /// <summary>
        /// This is the name of resource dictionary key for check box's true background part.
        /// </summary>
        public const string CheckBoxTrueBackgroundBrushKey = "brush01";

        /// <summary>
        /// This is the name of resource dictionary key for check box's false background part.
        /// </summary>
        public const string CheckBoxFalseBackgroundBrushKey = "brush_false";

        /// <summary>
        /// Gets or sets a value indicating if value change notification in the editor should be signaled. 
        /// Control representation. If not 0, the control value is true.
        /// </summary>
        public bool ValueSignaling
        {
            // Only a setter is exposed; writing here goes through the signaling path, so unlike
            // Value the change is reported as a value change rather than being suppressed.
            set
            {
                if (IsOnHtmlPanel)
                {
                    // On an HTML panel the signaling write targets the Value property, because the
                    // panel has no separate signaling property to set.
                    SetPackedHtmlValueSignalingProperty(nameof(Value), value);
                }
                else
                {
                    // Value-changed events are left enabled here, which is the only difference
                    // from the Value setter below.
                    ForceInvokeSetter(() => ((LVCheckBox)ProxiedObject).Value = value, false, true, nameof(ValueSignaling));
                }
            }
        }

        /// <summary>
        /// Gets or sets ture if birary control is checked (pressed); otherwise, false. 
        /// Control representation. If not 0, the binary control value is 1/true/checked.
        /// </summary>
        public bool Value
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<bool>(nameof(Value));
                }
                // Desktop panels read the value through the proxy's getter helper rather than
                // touching the control directly.
                return InvokeGetter(() => ((LVCheckBox)ProxiedObject).Value);
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    SetPackedHtmlValueProperty(nameof(Value), value);
                }
                else
                {
                    ForceInvokeSetter(() =>
                    {
                        // Value-changed events are disabled for the duration of the write, so a
                        // programmatic write does not fire value-change notification; Owner may be
                        // null, in which case nothing is disabled.
                        using (Owner?.DisableValueChangedEvents())
                        {
                            ((LVCheckBox)ProxiedObject).Value = value;
                        }
                    }, false, true, nameof(Value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the check mark color
        /// </summary>
        [CustomDiagramTypeId("GObjectProxy_Color")]
        public UInt32 CheckMarkColor
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<UInt32>(nameof(CheckMarkColor));
                }
                else
                {
                    // Returns the color overriding the theme brush under CheckMarkBrushKey, not a
                    // value stored on the control itself.
                    return GetOverriddenThemeColor((LVCheckBox)ProxiedObject, CheckMarkBrushKey);
                }
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty(nameof(CheckMarkColor), value, false);
                }
                else
                {
                    // Writes the color as a theme override under the same key that the getter
                    // reads.
                    SetOverridableThemeColorProperty((LVCheckBox)ProxiedObject, CheckMarkBrushKey, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the control size.
        /// </summary>
        [CustomDiagramTypeId("GObjectProxy_Size")]
        public override Int64 Size
        {
            get
            {
                // Overridden only to attach the size diagram type id; behavior is unchanged from
                // the base class.
                return base.Size;
            }
        }

        /// <summary>
        /// The control toolkit supports resizing mode.
        /// </summary>
        protected override ResizingMode ResizingMode
        {
            get
            {
                // CheckBox supports scalable resizing mode.
                return ResizingMode.Scale;
            }
        }

        /// <summary>
        /// Returns the background Brush for the control when value is true.
        /// </summary>
        protected override string TrueBackgroundBrushKey
        {
            get
            {
                // Base-class background handling looks up this key when the value is true.
                return CheckBoxTrueBackgroundBrushKey;
            }
        }

        /// <summary>
        /// Returns the background Brush for the control when value is false.
        /// </summary>
        protected override string FalseBackgroundBrushKey
        {
            get
            {
                // Base-class background handling looks up this key when the value is false.
                return CheckBoxFalseBackgroundBrushKey;
            }
        }
    }
}
