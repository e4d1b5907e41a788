using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Template selector.
    /// </summary>
    internal sealed class ActionTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Gets or sets the template for selecting the continue command.
        /// </summary>
        public DataTemplate ContinueHyperlinkTemplate { get; set; }
        /// <summary>
        /// Gets or sets the template for selecting the add and show commands.
        /// </summary>
        public DataTemplate AddAndForgetHyperlinksTemplate { get; set; }
        /// <summary>
        /// Gets or sets the template to select the add endpoint based command if the to be added hardware supports virtual version.
        /// </summary>
        public DataTemplate AddWithSetupHyperlinkTemplate { get; set; }
        /// <summary>
        /// Gets or sets the template to select the add endpoint based command if the to be added hardware is usb mounted cart.
        /// </summary>
        public DataTemplate UsbProvisioningHyperlinkTemplate { get; set; }
        /// <summary>
        /// Gets or sets the template to select the textblock containing the not supported information.
        /// </summary>
        public DataTemplate NotSupportedTextBlockTemplate { get; set; }
        /// <summary>
        /// Gets or sets the template to select the textblock containing the configure in max information.
        /// </summary>
        public DataTemplate ConfigureInMaxHyperlinkTemplate { get; set; }
        /// <summary>
        /// Gets or sets the empty template.
        /// </summary>
        public DataTemplate EmptyTemplate { get; set; }

        /// <summary>
        /// Selects the template according to the if the content is chassis or module or not shown.
        /// </summary>
        /// <param name="item">Hide, forget related commands or chassis motion control commands.</param>
        /// <param name="container">The container.</param>
        /// <returns>Returns the data template type.</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Items that aren't hardware details get a null template, leaving WPF's default
            // selection.
            return item is HardwareDetails hardwareDetails ? GetTemplate(hardwareDetails) : null;
        }

        /// <summary>
        /// The order of checks sets priority: not supported comes first, then confirmation, then
        /// add or forget, setup, and USB provisioning. A device with several flags set shows only
        /// the first matching template.
        /// </summary>
        private DataTemplate GetTemplate(HardwareDetails hardwareDetails)
        {
            if (hardwareDetails.NotSupported)
            {
                return NotSupportedTextBlockTemplate;
            }

            if (hardwareDetails.ConfirmRegistration)
            {
                return ContinueHyperlinkTemplate;
            }

            if (hardwareDetails.SupportsAdd || hardwareDetails.SupportsForget)
            {
                return AddAndForgetHyperlinksTemplate;
            }

            if (hardwareDetails.SupportsAddWithSetup)
            {
                return AddWithSetupHyperlinkTemplate;
            }

            if (hardwareDetails.SupportsAddWithUsbProvisioning)
            {
                return UsbProvisioningHyperlinkTemplate;
            }

            // The empty template is used when no action applies, so the slot shows nothing rather
            // than falling back to a default.
            return EmptyTemplate;
        }
    }
}
