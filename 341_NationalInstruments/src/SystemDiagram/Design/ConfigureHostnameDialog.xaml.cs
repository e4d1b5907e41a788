/*
 * Sets up a hostname dialog for remote target content. The constructor passes the composition
 * host, diagram content, a true flag and the starting hostname to BaseHostnameDialog, then hands
 * it the XAML controls.
 */
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using System.Windows;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Form for fully configuring a remote target component.
    /// </summary>
    internal partial class ConfigureHostnameDialog : BaseHostnameDialog
    {
        public ConfigureHostnameDialog(ICompositionHost host, ISystemModelContent diagramContent, string hostname)
            : base(host, diagramContent, true, hostname)
        {
            InitializeComponent();
            // This must run after InitializeComponent, because the named controls exist only once
            // the XAML is loaded.
            RegisterDialogControls(HostnameTextBox, WarningMessageTextBlock, UpdateButton);
        }
    }
}
