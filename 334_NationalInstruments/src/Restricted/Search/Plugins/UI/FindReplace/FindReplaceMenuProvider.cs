/*
 * For the studio window, adds a separator weighted 0.6 to the Edit menu, followed by the Find in
 * File and Find in Project commands. Those commands carry weights of 0.7 and 1.0 in their own
 * definitions.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Search.Plugins.UI.FindReplace
{
  [ExportPushCommandContent]
  [BindsToKeyword("StudioWindow")]
  public class FindReplaceMenuProvider : PushCommandContent
  {
    public override void CreateApplicationContent(ICommandPresentationContext context)
    {
      base.CreateApplicationContent(context);

      context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem)
      {
        MenuParent = MenuPathCommands.EditMenu,
        Weight = 0.6
      });

      context.Add(FindReplaceCommands.FindInFileCommand);
      context.Add(FindReplaceCommands.FindInProjectCommand);
    }
  }
}
