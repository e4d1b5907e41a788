/*
 * Host-name dialog that always requires unique names; it loads its markup and then hands its text
 * box, warning text and update button to the base class for validation.
 */
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
  internal partial class ConfigureHostNameDialog : BaseHostNameDialog
  {
    public ConfigureHostNameDialog(ICompositionHost host, ISystemModelContent diagramContent)
      : base(host, diagramContent, true)
    {
      this.InitializeComponent();
      this.RegisterDialogControls(this.HostNameTextBox, this.WarningMessageTextBlock, this.UpdateButton);
    }
  }
}
