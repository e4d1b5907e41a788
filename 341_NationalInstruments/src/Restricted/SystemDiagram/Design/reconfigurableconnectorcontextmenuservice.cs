/*
 * Context menu for reconfigurable connectors. It does not call its base, so it adds none of the
 * connector items; it only removes the hide-port command by its unique id from the menu.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
  internal class ReconfigurableConnectorContextMenuService : ConnectorContextMenuService
  {
    public override void OnCreateContextMenu(
      ISystemModelContent content,
      CreateContextMenuRoutedEventArgs args,
      DocumentEditSite site)
    {
      args.Remove(CommonContextMenuCommands.HidePort.UniqueId);
    }
  }
}
