/*
 * Alters the context menu of reconfigurable connectors by removing the Hide Port command. It does
 * not call the base implementation, and it ignores the content and the site.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design
{
  internal sealed class ReconfigurableConnectorContextMenuService : ConnectorContextMenuService
  {
    public override void OnCreateContextMenu(ISystemModelContent content, CreateContextMenuRoutedEventArgs args, DocumentEditSite site)
    {
      args.Remove(CommonContextMenuCommands.HidePort.UniqueId);
    }
  }
}
