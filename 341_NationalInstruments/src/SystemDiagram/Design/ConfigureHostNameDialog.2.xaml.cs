/*
 * Configures a host name in a dialog that always demands a unique name, passing true to the base,
 * and hands its XAML-defined controls to the base class for validation.
 */
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>Interaction logic for ConfigureHostNameDialog.xaml</summary>
    internal partial class ConfigureHostNameDialog : BaseHostNameDialog
    {
        /// <summary>
        /// Constructs the dialog.
        /// </summary>
        public ConfigureHostNameDialog(ICompositionHost host, ISystemModelContent diagramContent)
            : base(host, diagramContent, true)
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the named controls are only created there.
            RegisterDialogControls(HostNameTextBox, WarningMessageTextBlock, UpdateButton);
        }
    }
}
