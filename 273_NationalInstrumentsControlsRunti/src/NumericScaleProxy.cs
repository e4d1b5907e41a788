using System.Windows.Controls;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Proxy class for the NumericScale control.
    /// </summary>
    [HasLocalizableResources("NumericScaleProxy")]
    public class NumericScaleProxy : RangeScaleProxy
    {
        /// <summary>
        /// Gets the assigned value of the Visible property for the NumericControl in the configuration editor.
        /// </summary>
        /// <value>
        /// A <see cref="bool"/> representing the value of the property.
        /// </value>
        public bool Visible
        {
            // Browser and desktop keep the flag in different places, so every access has to branch
            // on the host.
            get => IsOnHtmlPanel ? GetHtmlProperty<bool>(nameof(Visible)) : InvokeGetter(() => ((NumericScale)ProxiedObject).Visibility == System.Windows.Visibility.Visible);
            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty(nameof(Visible), value, false);
                    // Return early so a browser-hosted scale never touches the desktop control,
                    // which is not the live object in that case.
                    return;
                }

                InvokeSetter(() => ((NumericScale)ProxiedObject).Visibility = value ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed);
            }
        }
    }
}
