using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// This context menu service will return all commands that are general for all connectors: hiding the port and managing ports visibility.
    /// </summary>
    internal class ConnectorContextMenuService : SystemHardwareContextMenuService
    {
        /// <inheritdoc />
        public override void OnCreateContextMenu(ISystemModelContent content, CreateContextMenuRoutedEventArgs args, DocumentEditSite site)
        {
            // These commands target a single item, so a multi-item selection gets none of them.
            if (args.Selection.HasExactly(1))
            {
                args.Add(CommonContextMenuCommands.BuildCommandForHidingPort(content));
                var portsVisibilityCommand = CommonContextMenuCommands.BuildCommandForManagingPortsVisibility(args.Selection.First());
                args.Add(portsVisibilityCommand);
                // The separator is placed next to the visibility command so that this group is set
                // apart from other menu entries.
                args.Add(new ShellCommandInstance(
                    CommandHelpers.CreateAdjacentSeparator(portsVisibilityCommand, true)));
            }
        }
    }
}
