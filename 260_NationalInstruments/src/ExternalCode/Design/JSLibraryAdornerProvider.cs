/*
 * Changes command availability and context menus for diagram and JS library documents.
 * CanExecuteCommand refuses the disconnect-terminal command while a JSLibraryDocument is the
 * active document and passes every other case to the base class. CreateContextMenuContent first
 * adds the base menu items, then adds popup and edit-icon commands when the selection holds a
 * method call whose target is a JS library entry point.
 */
using System.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VireoTarget.JSLibrary.Design;
using NationalInstruments.VireoTarget.JSLibrary.SourceModel;

namespace NationalInstruments.ExternalCode.Design;

[ExportPushCommandContent]
[BindsToKeyword("NationalInstruments.VI.Design.VIDiagramControl")]
[BindsToKeyword("JSLibraryDocument", "http://www.ni.com/JavaScriptLibrary")]
public class JSLibraryAdornerProvider : PushCommandContent
{
    public override bool CanExecuteCommand(
        ICommandEx command,
        object sender,
        object commandParameter,
        DocumentEditSite editSite,
        ref bool handled)
    {
        // A null edit site or null active document makes the test false, so the command falls
        // through to the base class; the command is matched by reference.
        if ((object)editSite?.ActiveDocument is JSLibraryDocument &&
            (object)command == (object)ConnectorPaneTerminalViewModel.DisconnectTerminalCommand)
        {
            // Marking the command handled while returning false reports it as unavailable instead
            // of leaving the decision to the base class.
            handled = true;
            return false;
        }
        return base.CanExecuteCommand(command, sender, commandParameter, editSite, ref handled);
    }

    public override void CreateContextMenuContent(ICommandPresentationContext context, PlatformVisual sourceVisual)
    {
        base.CreateContextMenuContent(context, sourceVisual);

        // Only the first selected model that is a MocCommonMethodCall counts; with none,
        // methodCall is null and no extra commands are added.
        MocCommonMethodCall methodCall = context.Selection.Select(viewModel => viewModel.Model)
            .OfType<MocCommonMethodCall>().FirstOrDefault();
        Envoy jsLibraryEntryPoint = methodCall?.GetTargetEnvoy();
        if (jsLibraryEntryPoint?.ModelDefinitionType == JSLibraryEntryPoint.ModelDefinitionTypeKeyword)
        {
            context.Add(NodeViewModel.OpenPopupMenuCommand);
            context.Add(ExternalLibraryCommands.ExternalLibraryEntryPointEditIconCommand);
        }
    }
}
