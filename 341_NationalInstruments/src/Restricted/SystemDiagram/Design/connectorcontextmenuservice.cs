/*
 * Builds the connector context menu. With exactly one view model selected, it adds a command to
 * hide the port, a command to manage port visibility for that item, and a separator placed next to
 * the visibility command.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using System.Linq;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
  internal class ConnectorContextMenuService : SystemHardwareContextMenuService
  {
    public override void OnCreateContextMenu(
      ISystemModelContent content,
      CreateContextMenuRoutedEventArgs args,
      DocumentEditSite site)
    {
      // Any other selection count, including none or several, leaves the menu unchanged.
      if (!args.Selection.HasExactly<IViewModel>(1))
        return;
      args.Add((ICommandEx) CommonContextMenuCommands.BuildCommandForHidingPort(content));
      ShellCommandInstance visbilitySettingCommand = CommonContextMenuCommands.BuildCommandForManagingPortsVisibility(args.Selection.First<IViewModel>());
      args.Add((ICommandEx) visbilitySettingCommand);
      args.Add((ICommandEx) new ShellCommandInstance(visbilitySettingCommand.CreateAdjacentSeparator(true)));
    }
  }
}
