/*
 * Adds a Debug Application command to a component document's toolbar and configuration pane, on
 * top of the base push commands. The command is added only when the built-application debugging
 * toggle is on and the document's component subtype is buildable. Both placements pass the
 * document's editor view model to the command as its parameter.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Builders.Design;
using NationalInstruments.Restricted.Builders.Resources;
using NationalInstruments.FeatureToggles;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.Restricted.Builders.Design
{
  /// <summary>
  ///Provides push commands.
  /// </summary>
  [ExportPushCommandContent]
  public class BuildersCommandContentProvider : PushCommandContent
  {
    /// <summary>
    /// Creates the command content.
    /// </summary>
    public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
    {
      base.CreateCommandContentForDocument(context, document);
      // The as cast yields null for non-component documents; that null is handled by the subtype
      // check, so no debug commands are added for them.
      AddComponentDebugCommands(context, document as ComponentDocument);
    }

    private static void AddComponentDebugCommands(ICommandPresentationContext context, ComponentDocument document)
    {
      // Because && short-circuits, a true subtype check guarantees document is non-null before its
      // view model is read below.
      if (CompilerFeatureToggles.IsBuiltApplicationDebuggingEnabled && IsBuildableComponentSubtype(document))
      {

        ComponentEditorViewModel editorViewModel = document.ComponentEditorViewModel;
        AddDebugCommandToToolBar(context, editorViewModel);
        AddDebugCommandToRightRail(context, editorViewModel);
      }
    }

    private static void AddDebugCommandToToolBar(ICommandPresentationContext context, ComponentEditorViewModel editorViewModel)
    {
            using (ShellCommands.AddDocumentToolBarContent(context))
            {
                using (context.AddGroup(ShellToolBar.LeftGroupCommand))
                {
                    // The build command becomes the split button's main action, and the debug
                    // command is nested inside this group as its drop-down choice.
                    using (context.AddGroup(BuildComponentCommand.ForToolBarButton.SetParameter(editorViewModel), SplitButtonLayoutFactory.ForToolBar))
                    {
                        context.Add(DebugApplicationCommand.ForToolBarDropDownChoice.SetParameter(editorViewModel));
                    }
                }
            }
    }

    private static void AddDebugCommandToRightRail(ICommandPresentationContext context, ComponentEditorViewModel editorViewModel)
    {
      using (context.AddConfigurationPaneContent())
      {
        using (context.AddGroup(ConfigurationPaneCommands.DefaultGroupCommand, new UniformColumnLayoutFactory()))
        {
          // This places the same debug command as a configuration-pane button in the pane's
          // default group, laid out in uniform columns.
          context.Add(DebugApplicationCommand.ForRightRailDefaultGroup.SetParameter(editorViewModel), ButtonFactory.ForConfigurationPane);
        }
      }
    }

    private static bool IsBuildableComponentSubtype(ComponentDocument document)
    {
      // A null at any step of the chain, including a null document, makes the is test false.
      return document?.ComponentViewModel?.InEditConfigurationViewModel?.ComponentSubtype is IBuildableComponentSubtype;
    }
  }
}
