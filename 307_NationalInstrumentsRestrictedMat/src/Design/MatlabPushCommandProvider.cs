/*
 * Marks ConnectorPaneTerminalViewModel.DisconnectTerminalCommand as unavailable while the active
 * document is a MatlabDocument. Every other command, and the case where editSite is null, goes to
 * the base implementation.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Matlab.Design
{
    /// <summary>
    /// Filters out commands that shouldn't run on Matlab documents.
    /// </summary>
    [ExportPushCommandContent]
    [BindsToKeyword("MatlabDocument", "http://www.ni.com/Matlab")]
    public class MatlabPushCommandProvider : PushCommandContent
    {
        public override bool CanExecuteCommand(ICommandEx command, object sender, object commandParameter, DocumentEditSite editSite, ref bool handled)
        {
            if (editSite?.ActiveDocument is MatlabDocument && command == ConnectorPaneTerminalViewModel.DisconnectTerminalCommand)
            {
                // Sets handled to true and returns false, so the command reports that it cannot
                // execute.
                handled = true;
                return false;
            }

            return base.CanExecuteCommand(command, sender, commandParameter, editSite, ref handled);
        }
    }
}
