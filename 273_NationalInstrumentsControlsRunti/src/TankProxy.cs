using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// A base implementation of Tank ControlReferenceProxy using the LinearNumericPointerProxy.
    /// </summary>
    [HasLocalizableResources("TankProxy")]
    public class TankProxy : LinearNumericPointerProxy
    {
        /// <summary>
        /// The key of the background color brush within the proxied view, used for color overrides.
        /// </summary>
        public const string BackgroundBrushKey = "brush06";

        /// <summary>
        /// Gets or sets the background color.
        /// </summary>
        /// <value>
        /// The background color for the Tank.
        /// </value>
        [NationalInstruments.DataTypes.CustomDiagramTypeId("GObjectProxy_Color")]
        public uint BackgroundColor
        {
            // The colour is returned as a packed uint, as the GObjectProxy_Color diagram type
            // expects.
            get
            {
                ThrowUnsupportedIfOnHtml();
                return GetOverriddenThemeColor((System.Windows.UIElement)ProxiedObject, BackgroundBrushKey);
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                // The colour is written as an override of the theme brush under
                // BackgroundBrushKey, not to a direct property.
                SetOverridableThemeColorProperty((System.Windows.UIElement)ProxiedObject, BackgroundBrushKey, value);
            }
        }

        /// <summary>
        /// Gets or sets the border color.
        /// </summary>
        /// <value>
        /// The border color for the Tank.
        /// </value>
        [NationalInstruments.DataTypes.CustomDiagramTypeId("GObjectProxy_Color")]
        public uint BorderColor
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                // Border colour uses the "border_dynamic" brush key, which, unlike the background
                // key, is not exposed as a constant.
                return GetOverriddenThemeColor((System.Windows.UIElement)ProxiedObject, "border_dynamic");
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                SetOverridableThemeColorProperty((System.Windows.UIElement)ProxiedObject, "border_dynamic", value);
            }
        }
    }
}
