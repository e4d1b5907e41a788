/*
 * Builds the context menu for a selection in the DSP diagram editor or the VI diagram editor, on
 * top of the base content. The first element view model in the selection decides the document
 * type. DSP diagram documents get debugging commands, plus find-all-instances when the first
 * selected method call has a chosen target. VI documents get popup, diagram-editor and icon-editor
 * commands only when the first selected method call is a host DSP integration node with a target
 * envoy.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Restricted.MultirateDiagram.Editor.View;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Core
{
    /// <summary>
    /// Push commands for the Dsp Diagram
    /// </summary>
    [ExportPushCommandContent]
    [BindsToKeyword("NationalInstruments.Restricted.MultirateDiagram.Editor.View.DspDiagramControl")]
    [BindsToKeyword("NationalInstruments.VI.Design.VIDiagramControl")]
    public class DspDiagramPushCommandProvider : PushCommandContent
    {
        /// <summary>
        /// OnContextMenu
        /// </summary>
        /// <param name="context">The ICommandPresentationContext</param>
        /// <param name="sourceVisual">The PlatformVisual</param>
        public override void CreateContextMenuContent(ICommandPresentationContext context, PlatformVisual sourceVisual)
        {
            base.CreateContextMenuContent(context, sourceVisual);

            // The direct cast throws if the context does not also implement
            // ICommandVisualFactoryContext.
            var selection = ((ICommandVisualFactoryContext) context).Selection;

            var elementViewModel = selection.OfType<ElementViewModel>().FirstOrDefault();
            // Without a view model or its editor the menu keeps only the base content.
            if (elementViewModel?.DocumentEditor == null)
            {
                return;
            }

            if (elementViewModel.DocumentEditor.Document is DspDiagramDocument)
            {
                DebuggingCommands.AddDebuggingCommandsForContextMenu(context);
            }

            // Taken from the models of all selected items, so it need not be the same item as
            // elementViewModel.
            var selectedElement = selection.Select(i => i.Model).OfType<MethodCall>().FirstOrDefault();
            if (selectedElement == null)
            {
                return;
            }

            if (elementViewModel.DocumentEditor.Document is DspDiagramDocument)
            {
                // Find-all-instances only applies once the call has a chosen target.
                if (selectedElement.SelectedMethodCallTarget != null)
                {
                    {
                        context.Add(MethodCallViewModel.FindAllInstancesCommand);
                    }
                }
            }
            else if (elementViewModel.DocumentEditor.Document is VIDocument && selectedElement is HostDspIntegrationNode
                && selectedElement.GetTargetEnvoy() != null)
            {
                // Reached only for VI documents whose selected node is a host DSP integration node
                // that has a target envoy.
                context.Add(NodeViewModel.OpenPopupMenuCommand);
                context.Add(DspDiagramControl.OpenDspDiagramEditorCommand);
                context.Add(DspIconDocumentEditControl.OpenDspIconEditorCommand);
            }
        }
    }
}
