/*
 * Supplies shell command content for the component editor: application-level commands for adding a
 * new application or library, and context-menu commands chosen from the current selection and the
 * clicked visual. Context-menu content is built in a fixed order. The base content comes first.
 * Configuration commands follow when a component configuration is selected, and "Add New
 * Component" is added when the clicked visual is a non-link project item. Every context-menu
 * command is handed its target through SetParameter, either a component view model or the envoys
 * of the selected project items.
 */
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.ComponentEditor.Design
{
    [ExportPushCommandContent]
    [PartMetadata("ExportIdentifier", ExportIdentifierGuid)]
    public class ComponentCommandContentProvider : PushCommandContent
    {
        public const string ExportIdentifierGuid = "{989BC40F-5590-4752-98B6-C5C490813990}";

        public static readonly string ComponentCommandContentProviderUniqueIdPrefix =
            ComponentCommands.ComponentEditorUniqueIdPrefix +
            "ComponentCommandContentProvider.";

        [Import]
        public ICompositionHost Host { get; set; }

        public override void CreateApplicationContent(ICommandPresentationContext context)
        {
            context.Add(ComponentCommands.AddNewApplicationDialogCommand);
            context.Add(ComponentCommands.AddNewLibraryDialogCommand);
        }

        public override void CreateContextMenuContent(ICommandPresentationContext context, PlatformVisual sourceVisual)
        {
            // Base content is added first so the component-specific commands appear after it in
            // the menu.
            base.CreateContextMenuContent(context, sourceVisual);

            // Only the first configuration view model in the selection is used; if none is
            // selected, no configuration commands are added.
            var configurationViewModel = context.Selection.OfType<ComponentConfigurationViewModel>().FirstOrDefault();
            if (configurationViewModel != null)
            {
                CreateContextMenuContentForConfiguration(context, configurationViewModel.ComponentViewModel);
            }

            // Link items are excluded, so right-clicking a link never offers "Add New Component".
            if (sourceVisual.DataContext is ProjectItemViewModel projectItemViewModel && !projectItemViewModel.IsLinkItem)
            {
                // Enable the "Add New Component" command for VIs in the project tree.
                var envoys = projectItemViewModel.ProjectExplorerViewModel.SelectedProjectItems.ToList().Select(viewModel => viewModel.Envoy);
                // The envoys sequence is a deferred Select over a list snapshot, so each item's
                // Envoy is read again whenever it is enumerated. All returns true for an empty
                // sequence, so an empty selection still adds the command with an empty parameter.
                // A single item with a null envoy, or one that cannot be reparented, suppresses
                // the command for the whole selection.
                if (envoys.All(envoy => envoy != null && envoy.EnvoyCanEverBeReparentedInComponent()))
                {
                    // Set the parameter for the "Add New Component" command to the envoys of the selected project items.
                    context.Add(
                        ComponentCommands.AddNewComponentFromItemContextMenuCommand.SetParameter(envoys)
                        );
                }
            }
        }

        private void CreateContextMenuContentForConfiguration(ICommandPresentationContext context, ComponentViewModel componentViewModel)
        {
            // All three configuration commands get the same component view model as their
            // parameter, so each acts on the component that owns the selected configuration.
            context.Add(ComponentCommands.AddNewComponentConfigurationCommand.SetParameter(componentViewModel));
            context.Add(ComponentCommands.DuplicateConfigCommand.SetParameter(componentViewModel));
            context.Add(ComponentCommands.RemoveComponentConfigurationCommand.SetParameter(componentViewModel));
        }
    }

    /// <summary>
    /// ComponentTarget as a choice parameter
    /// </summary>
    public class ComponentReferenceChoiceParameter : ChoiceCommandParameter
    {
        /// <summary>
        /// Gets or sets the <see cref="ComponentDefinition"/>.
        /// </summary>
        public ComponentDefinition ComponentDefinition { get; set; }
    }
}
