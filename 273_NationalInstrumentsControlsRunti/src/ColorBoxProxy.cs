using System;
using NationalInstruments.Controls;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Color box proxy 
    /// This proxy is an implementation of the Color Box control. It uses a normal Colorbox, 
    /// not one that has been modified for use in panels.
    /// The Proxy provides all non-UI functionality for this control.
    /// </summary>
    [HasLocalizableResources("ColorBoxProxy")]
    public class ColorBoxProxy : ControlProxy
    {
        /// <summary>
        /// Get or set the current value of the color box.
        /// </summary>
        [CustomDiagramTypeId("GObjectProxy_Color")]
        public UInt32 Value
        {
            get
            {
                // Color boxes are desktop only; this throws on an HTML panel.
                ThrowUnsupportedIfOnHtml();
                // The brush is converted to a packed 32-bit color before it is returned.
                return InvokeGetter(() => (UInt32)BrushToUInt32Converter.ConvertBrushToUInt32(((LVColorBox)ProxiedObject).Brush));
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                ForceInvokeSetter(() =>
                {
                    // Value-changed events are suppressed while the brush is replaced; Owner may
                    // be null.
                    using (Owner?.DisableValueChangedEvents())
                    {
                        ((LVColorBox)ProxiedObject).Brush = BrushToUInt32Converter.ConvertUInt32ToBrush(value);
                    }
                }, false, true, nameof(Value));
            }
        }
        /// <summary>
        /// Set the current value of the color box. That will trigger value changed 
        /// notification in the UI
        /// </summary>
        [CustomDiagramTypeId("GObjectProxy_Color")]
        public UInt32 ValueSignaling
        {
            set
            {
                ThrowUnsupportedIfOnHtml();
                // Same conversion as Value, with events left enabled so the change is signaled.
                ForceInvokeSetter(delegate { ((LVColorBox)ProxiedObject).Brush = BrushToUInt32Converter.ConvertUInt32ToBrush(value); }, false, true, nameof(ValueSignaling));
            }
        }

        /// <summary>
        /// Gets or sets the control size
        /// </summary>
        [CustomDiagramTypeId("GObjectProxy_Size")]
        public override Int64 Size
        {
            get
            {
                // Overridden only to attach the size diagram type id.
                return base.Size;
            }
        }
    }
}
