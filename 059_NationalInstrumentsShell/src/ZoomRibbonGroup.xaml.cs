using System.Windows;
using System.Windows.Controls;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Shell;
namespace NationalInstruments.Shell
{
    /// <summary>
    /// Represents a ribbon group containing buttons which control zoom.
    /// </summary>
    public partial class ZoomRibbonGroup : RibbonGroup
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ZoomRibbonGroup"/> class.
        /// </summary>
        public ZoomRibbonGroup()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Assigns the zoom commands to the buttons of the group, found by their names,
        /// after the template has been applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Commands are assigned only here, so the buttons have none until the template has
            // been applied.
            base.OnApplyTemplate();
            foreach (object childItem in Items)
            {
                // Items that are not RibbonButtons, and buttons with other names, are left
                // untouched.
                RibbonButton ribbonButton = childItem as RibbonButton;
                if (ribbonButton != null)
                {
                    // The case labels must match the x:Name values in the XAML; renaming a button
                    // there without updating this switch leaves it with no command.
                    switch (ribbonButton.Name)
                    {
                        case "_autoFitButton":
                            ribbonButton.Command = DocumentCommands.AutoFitZoom;
                            break;
                        case "_zoom100Button":
                            ribbonButton.Command = DocumentCommands.Zoom100Percent;
                            break;
                        case "_zoomInButton":
                            ribbonButton.Command = DocumentCommands.ZoomIn;
                            break;
                        case "_zoomOutButton":
                            ribbonButton.Command = DocumentCommands.ZoomOut;
                            break;
                    }
                }
            }
        }
    }
}
