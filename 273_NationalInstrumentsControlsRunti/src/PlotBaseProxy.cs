using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Base class for all proxies that proxy a rendering plot.
    /// </summary>
    [HasLocalizableResources("PlotBaseProxy")]
    public class PlotBaseProxy : ControlReferenceProxy
    {
        /// <summary>
        /// Gets or sets the name that appears in the legend.
        /// </summary>
        public string Name
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                // The legend name is stored in the plot Label, so a non-string label throws
                // InvalidCastException.
                return InvokeGetter<string>(() => (string)((PlotBase)ProxiedObject).Label);
            }

            set
            {
                ThrowUnsupportedIfOnHtml();
                // Writes go to Label, so the legend text changes immediately with the plot.
                ForceInvokeSetter(() =>
                {
                    ((PlotBase)ProxiedObject).Label = value;
                }, nameof(Name));
            }
        }

        /// <summary>
        /// Gets or sets whether the entire plot is visible.
        /// </summary>
        public bool Visible
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                // Visibility maps to a boolean through the helper, so states other than Visible
                // count as not visible.
                return InvokeGetter<bool>(() => PanelProxyHelper.ConvertVisibilityToBoolean(((PlotBase)ProxiedObject).Visibility));
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                // False is mapped back through the same helper, keeping get and set symmetric.
                ForceInvokeSetter(() =>
                    {
                        ((PlotBase)ProxiedObject).Visibility = PanelProxyHelper.ConvertBooleanToVisibility(value);
                    }, nameof(Visible));
            }
        }
    }
}
