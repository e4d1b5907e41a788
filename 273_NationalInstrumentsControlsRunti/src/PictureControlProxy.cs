using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Proxy class for PictureControl.
    /// </summary>
    [HasLocalizableResources("PictureControlProxy")]
    public class PictureControlProxy : ControlProxy
    {
        /// <summary>
        /// Gets or sets the vertical offset of the scrollable area within the PictureControl in the direction of scrolling.
        /// </summary>
        public double VerticalOffset
        {
            get
            {
                // Every accessor checks for the HTML target first, so no property call reaches the
                // proxied control when running there.
                ThrowUnsupportedIfOnHtml();
                // Scroll offsets are read through attached behaviors rather than a control
                // property, so the value comes from the runtime scroll state.
                return InvokeGetter<double>(() => RuntimeAttachedBehaviors.GetVerticalScrollOffset((PictureControl)ProxiedObject));
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                // ForceInvokeSetter is used for the offsets while ZoomFactor uses InvokeSetter, so
                // the two paths may differ in when the write is applied.
                ForceInvokeSetter(() => RuntimeAttachedBehaviors.SetVerticalScrollOffset((PictureControl)ProxiedObject, value), "VerticalOffset");
            }
        }

        /// <summary>
        /// Gets or sets the horizontal offset of the scrollable area within the PictureControl in the direction of scrolling.
        /// </summary>
        public double HorizontalOffset
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter<double>(() => RuntimeAttachedBehaviors.GetHorizontalScrollOffset((PictureControl)ProxiedObject));
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                ForceInvokeSetter(() => RuntimeAttachedBehaviors.SetHorizontalScrollOffset((PictureControl)ProxiedObject, value), "HorizontalOffset");
            }
        }

        /// <summary>
        /// Gets or sets the picture zoom factor.
        /// </summary>
        public double ZoomFactor
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter<double>(() => ((PictureControl)ProxiedObject).ZoomFactor);
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                // Zoom goes straight to the control's own property; any range limits are whatever
                // PictureControl enforces.
                InvokeSetter(() => ((PictureControl)ProxiedObject).ZoomFactor = value, "ZoomFactor");
            }
        }
    }
}
