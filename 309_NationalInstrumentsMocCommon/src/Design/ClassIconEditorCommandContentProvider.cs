using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.Design;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Defines commands specific to class class icon editor.
    /// </summary>
    [ExportPushCommandContent]
    public class ClassIconEditorCommandContentProvider : PushCommandContent
    {
        /// <summary>
        /// Used to control InheritFromParent check box of the class icon editor.
        /// </summary>
        public static readonly ShellRelayCommand InheritFromParentRelayCommand = 
            new ShellRelayCommand(OnInheritIconFromParentCommand, CanInheritIconFromParentCommand)
        {
            LabelTitle = LocalizedStrings.ClassIconEditor_InheritIconFromParent,
            UIType = "checkBox",
            UniqueId = $"{IconDocumentEditViewModel.IconEditorCommandsUniqueIdPrefix}InheritFromParentRelayCommand",
            Weight = 2.0,
        };

        /// <summary>
        /// Executes when InheritFromParent check box is clicked. 
        /// </summary>
        /// <param name="parameter">The command parameter for this command.</param>
        /// <param name="host">The composition host for this command.</param>
        /// <param name="site">The object the user right-clicked on.</param>
        private static void OnInheritIconFromParentCommand(
            ICommandParameter parameter,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Only type definition documents are handled; any other active document leaves the
            // flag unchanged.
            var typeDefinitionDocument = site.ActiveDocument as TypeDefinitionDocument;
            var classDefinition = typeDefinitionDocument?.TypeDefinition;

            if (classDefinition != null && classDefinition.IsClass
                && parameter is ICheckableCommandParameter scpParameter)
            {
                // The change runs in an undoable transaction named after the check box label;
                // disposing without commit rolls it back.
                using var transaction = classDefinition.TransactionManager!.BeginTransaction(InheritFromParentRelayCommand.LabelTitle);
                // The new check state sets the flag; IsCheckedOrDefault covers a parameter with no
                // check state.
                classDefinition.InheritIconFromParent = CheckableCommandParameter.IsCheckedOrDefault(scpParameter);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Called when the command manage queries the state of the command.
        /// </summary>
        /// <param name="parameter">The command parameter for this command.</param>
        /// <param name="host">The composition host for this command.</param>
        /// <param name="site">The site.</param>
        /// <returns>True if the command content should be enabled, False if the command content
        /// should not be enabled.</returns>
        private static bool CanInheritIconFromParentCommand(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // This query also syncs the check box from the model, so the box reflects the class
            // flag whenever command state is refreshed.
            if (parameter is ICheckableCommandParameter scpParameter)
            {
                var typeDefinitionDocument = site.ActiveDocument as TypeDefinitionDocument;
                var classDefinition = typeDefinitionDocument?.TypeDefinition;
                bool enableCheckbox = false;
                if (classDefinition?.IsClass == true)
                {
                    // Non-class documents show an unchecked box.
                    enableCheckbox = classDefinition.InheritIconFromParent;
                }
                CheckableCommandParameter.SetChecked(scpParameter, enableCheckbox);
            }
            // Enablement depends only on the active document's lock, not on whether it is a class.
            return !site.ActiveDocument.Envoy.IsLocked;
        }
        
        /// <summary>
        /// Creates the command content for the specified context.
        /// </summary>
        /// <param name="context">The context object to add this content to.</param>
        public override void CreateCommandContentForSelection(ICommandPresentationContext context)
        {
            base.CreateCommandContentForSelection(context);

            var editSite = ShellCommands.GetEditSite(context);
            if (editSite == null)
            {
                return;
            }

            var document = editSite.ActiveDocument as TypeDefinitionDocument;
            var iconEditor = editSite.ActiveDocumentEditor as IconDocumentEditControl;
            // The check box appears only when a class is open in the icon editor.
            if (document?.TypeDefinition?.IsClass == true && iconEditor != null)
            {
                // Add commands
                using (context.AddConfigurationPaneContent())
                {
                    // The check box is placed in the visual style group of the configuration pane.
                    using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                    {
                        context.Add(InheritFromParentRelayCommand);
                    }
                }
            }
        }
    }
}
