/*
 * Adds a ribbon group whose button opens the debugging message tool window. The group is exported
 * under the contract that the debugging ribbon provider imports.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.PlatformFramework.Diagnostics
{
[Export("NationalInstruments.PlatformFramework.Diagnostics.Debugging.RibbonGroup", typeof(RibbonGroup))]
public partial class DebuggingMessageRibbonGroup : RibbonGroup
{
    public DebuggingMessageRibbonGroup()
    {
        InitializeComponent();
    }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
    private void _showWindowButton_Click(object sender, RoutedEventArgs e)
    {
        // The edit site is looked up from this group's place in the UI. The tool window is
        // identified by parsing DefaultDebuggingMessageControlType.UniqueID as a Guid.
        DocumentEditSite.GetEditSite(this).ShowToolWindow(new System.Guid(DefaultDebuggingMessageControlType.UniqueID), true);
    }
}
}
