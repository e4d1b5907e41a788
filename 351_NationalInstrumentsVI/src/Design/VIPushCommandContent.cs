/*
 * Adds VI-specific commands to the shell's push-command surfaces: context menus, the configuration
 * pane for a selection or element, and document tabs. It is exported and bound to the VI diagram
 * control and "ProjectOpen" keywords. Every override calls the base implementation first and then
 * appends its own commands. Debugging and method-call menu entries appear only when the first
 * selected item sits in a VI diagram. The float-other-editor command is added only for VI
 * documents.
 */
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.VI.Resources;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Linq;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents a <see cref="PushCommandContent"/> object for VI documents.
    /// </summary>
    [ExportPushCommandContent]
    [BindsToKeyword("NationalInstruments.VI.Design.VIDiagramControl")]
    [BindsToKeyword("ProjectOpen")]
    public class VIPushCommandContent : PushCommandContent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VIPushCommandContent" /> class.
        /// </summary>
        public VIPushCommandContent()
        {
            // Registers the edit-icon command as an input binding, so its key gesture works
            // wherever this content is bound.
            InputBindings.Add(DocumentCommands.EditIconCommand);
        }

        /// <inheritdoc />
        public override void CreateContextMenuContent(ICommandPresentationContext context, PlatformVisual sourceVisual)
        {
            base.CreateContextMenuContent(context, sourceVisual);

            // Only the first selected item is checked; an empty selection or one from another
            // editor fails the pattern and skips the debugging and method-call commands.
            if (context.Selection.FirstOrDefault() is ElementViewModel firstSelection &&
                firstSelection.DocumentEditor is VIDiagramControl)
            {
                DebuggingCommands.AddContextMenuDebuggingCommands(context);

                AddMethodCallContextMenu(context);
            }

            // These three calls run for every context menu, whether or not the VI-diagram check
            // above passed.
            ControlReferenceCommands.AddContextMenuCommands(context);
            ControlClassSelectionCommands.AddContextMenuContentForControlReferenceControl(context);
            TypeDefinitionCommands.AddContextMenuCommandsForClassMembers(context);
        }

        /// <summary>
        /// Contributes command content for selection.
        /// </summary>
        /// <param name="context"><see cref="ICommandPresentationContext"/> object.</param>
        public override void CreateCommandContentForSelection(ICommandPresentationContext context)
        {
            base.CreateCommandContentForSelection(context);

            // The selection and element overrides add the same three configuration-pane
            // contributions.
            ControlReferenceCommands.AddConfigurationPaneCommands(context);
            ControlClassSelectionCommands.AddConfigurationPaneContentForControlReferenceControl(context);
            VIReferenceCommands.AddConfigurationPaneContentForVIReferenceControl(context);
        }

        /// <summary>
        /// Contributes command content for element.
        /// </summary>
        /// <param name="context"><see cref="ICommandPresentationContext"/> object.</param>
        public override void CreateCommandContentForElement(ICommandPresentationContext context)
        {
            base.CreateCommandContentForElement(context);

            ControlReferenceCommands.AddConfigurationPaneCommands(context);
            ControlClassSelectionCommands.AddConfigurationPaneContentForControlReferenceControl(context);
            VIReferenceCommands.AddConfigurationPaneContentForVIReferenceControl(context);
        }

        /// <summary>
        /// Contributes command content for the document tab.
        /// </summary>
        /// <param name="context">The context to contribute to.</param>
        /// <param name="document">The document to create content for.</param>
        public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            base.CreateCommandContentForDocument(context, document);

            AddFloatOtherVIEditorCommand(context, document);
        }

        private static void AddFloatOtherVIEditorCommand(ICommandPresentationContext context, Document document)
        {
            // Non-VI documents get only the base tab content.
            if (!(document is VIDocument))
            {
                return;
            }

            // Each builder scope sends the commands added inside it to its own surface. A separate
            // instance with its own weight goes to the tab (0.75) and to the editor switcher
            // (0.5).
            using (PushedViewHelpers.AddDocumentTabContentBuilder(context))
            {
                ShellCommandInstance floatOtherEditorCommand = new ShellCommandInstance(VIDocumentMenuConfigurationCommands.FloatOtherVIEditor)
                {
                    Weight = 0.75
                };
                context.Add(floatOtherEditorCommand);
            }

            // Add this float command to the editor switcher as well
            using (PushedViewHelpers.AddEditorSwitcherContentBuilder(context))
              {
                ShellCommandInstance floatOtherEditorCommand = new ShellCommandInstance(VIDocumentMenuConfigurationCommands.FloatOtherVIEditor)
                {
                    Weight = 0.5
                };
                context.Add(floatOtherEditorCommand);
            }
        }

        private void AddMethodCallContextMenu(ICommandPresentationContext context)
        {
            // Takes the model of the first selected item only; an empty selection yields null and
            // returns without adding anything.
            if (!(context.Selection.Select(i => i.Model).FirstOrDefault() is MethodCall methodCall))
            {
                return;
            }

            var targetEnvoy = methodCall.GetTargetEnvoy();
            // The popup and open-to-panel/diagram/icon commands are offered only for a common
            // method call whose resolved target envoy has the VI model definition type; other
            // calls can still get find-all-instances below.
            if (methodCall is MocCommonMethodCall && targetEnvoy != null && targetEnvoy.ModelDefinitionType == VirtualInstrument.ModelDefinitionTypeKeyword)
            {
                context.Add(NodeViewModel.OpenPopupMenuCommand);
                context.Add(VIMethodCallViewModel.OpenEditorToPanelCommand);
                context.Add(VIMethodCallViewModel.OpenEditorToDiagramCommand);
                context.Add(VIMethodCallViewModel.OpenEditorToIconCommand);
            }

            // won't be able to find all instances if MethodCall does not have a valid target
            if (methodCall.SelectedMethodCallTarget != null)
            {
                context.Add(MethodCallViewModel.FindAllInstancesCommand);
            }
        }
    }
}
