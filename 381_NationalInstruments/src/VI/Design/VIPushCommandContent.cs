using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using System.Linq;

namespace NationalInstruments.VI.Design
{
  /// <summary>
  /// The PushCommandContent for the VI diagram. It contributes VI specific commands.
  /// </summary>
  [ExportPushCommandContent]
  [BindsToKeyword(typeof(VIDiagramControl))]
  [BindsToKeyword("ProjectOpen")]
  public class VIPushCommandContent : PushCommandContent
  {
    /// <summary>
    /// Initializes an instance of VIPushCommandContent
    /// </summary>
    public VIPushCommandContent()
    {
      // Binds the edit-icon command as a keyboard input binding for this content, which is active
      // for the VI diagram and when a project is open.
      CommandHelpers.Add(InputBindings, DocumentCommands.EditIconCommand);
    }

    /// <summary>
    /// Controls the creation of the commands and their presentation in visuals when the right mouse button is clicked in the Blockdiagram.
    /// </summary>
    /// <param name="context">The context object to contribute commands to.</param>
    /// <param name="sourceVisual">The source visual where the percolated and intermixed selectable commands are rendered</param>
    public override void CreateContextMenuContent(ICommandPresentationContext context, PlatformVisual sourceVisual)
    {
      base.CreateContextMenuContent(context, sourceVisual);

      // Only the first selected item is checked, so a mixed selection is judged by whichever item
      // comes first.
      ElementViewModel viewModel = context.Selection.FirstOrDefault() as ElementViewModel;
      // Debugging and method-call entries are added only when the selection lives in a VI diagram
      // editor. The control-reference entries below are added in every case.
      if(viewModel != null && viewModel.DocumentEditor is VIDiagramControl)
      {
        DebuggingCommands.AddDebuggingCommandsForContextMenu(context);
        AddMethodCallContextMenu(context);
      }
      ControlReferenceCommands.AddContextMenuCommands(context);
      ControlClassSelectionCommands.AddContextMenuContentForControlReferenceControl(context);

    }
    /// <summary>
    /// Controls the creation of the commands and their presentation in visuals when selection changes in the Configuration Pane.
    /// </summary>
    /// <param name="context">The context object to contribute commands to.</param>
    public override void CreateCommandContentForSelection(ICommandPresentationContext context)
    {
      base.CreateCommandContentForSelection(context);
      ControlReferenceCommands.AddConfigurationPaneCommands(context);
      ControlClassSelectionCommands.AddConfigurationPaneContentForControlReferenceControl(context);
    }
    /// <summary>
    /// Controls the creation of the commands and their presentation in visuals when element changes in the Configuration Pane.
    /// </summary>
    /// <param name="context">The context object to contribute commands to.</param>
    public override void CreateCommandContentForElement(ICommandPresentationContext context)
    {
      base.CreateCommandContentForElement(context);
      ControlReferenceCommands.AddConfigurationPaneCommands(context);
      ControlClassSelectionCommands.AddConfigurationPaneContentForControlReferenceControl(context);
      VIReferenceCommands.AddConfigurationPaneContentForVIReferenceControl(context);
      AutomationTypeSelectionCommands.AddConfigurationPaneContentForAutomationRefnum(context);
    }

    private void AddMethodCallContextMenu(ICommandPresentationContext context)
    {
      // Only the first selected model is looked at. Anything that is not a MethodCall adds no
      // entries.
      var model = context.Selection.Select(i => i.Model).FirstOrDefault() as MethodCall;
      if (model == null)
      {
        return;
      }

      var targetEnvoy = model.GetTargetEnvoy();
      // The open-editor entries appear only when a common method call targets an envoy whose
      // definition type is a virtual instrument. A call without a target gets none of them.
      if (model is MocCommonMethodCall && targetEnvoy != null && (targetEnvoy.ModelDefinitionType == (BindingKeyword)"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument"))
      {
        context.Add(NodeViewModel.OpenPopupMenuCommand);
        context.Add(VIMethodCallViewModel.OpenEditorToPanelCommand);
        context.Add(VIMethodCallViewModel.OpenEditorToDiagramCommand);
        context.Add(VIMethodCallViewModel.OpenEditorToIconCommand);
      }

      // Find all instances needs a chosen call target and does not depend on the virtual
      // instrument check above.
      if (model.SelectedMethodCallTarget != null)
      {
        context.Add(MethodCallViewModel.FindAllInstancesCommand);
      }
    }

  }
}
