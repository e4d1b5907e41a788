/*
 * Supplies configuration-pane content for the component document editor when a file reference row
 * is selected. It searches the component's C library subtype properties for an entry point whose
 * target's last name segment matches the selected row's envoy name. When one matches, it gets that
 * entry point's view model from the active designer and lets it build the pane content. When
 * nothing matches, it adds a single disabled prototype command in a collapsed group instead.
 */
using System;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.NativeTarget.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.NativeTarget.Design
{
    [ExportPushCommandContent]
    [BindsToKeyword("NationalInstruments.MocCommon.Components.Design.ComponentDocumentEditControl")]
    internal class CLibraryComponentContentProvider : PushCommandContent
    {
        public override void CreateCommandContentForElement(ICommandPresentationContext context)
        {
            FileReferenceRowViewModel componentSelection =
                context.Selection.FirstOrDefault() as FileReferenceRowViewModel;
            // Only the first selected item is considered, and anything other than a file reference
            // row produces no content.
            if (componentSelection == null) return;

            // The null-conditional gives null when the subtype properties are not C library ones,
            // so that case and a failed name match both take the disabled branch below.
            var entryPoint = (componentSelection.ComponentDefinition.DefaultConfiguration.ComponentSubtypeProperties as CLibraryComponentSubtypeProperties)
                ?.Components.OfType<CLibraryEntryPoint>()
                .FirstOrDefault(x => x.Target.Last == componentSelection.EnvoyForRow.Name.Last);

            if (entryPoint == null)
            {
                ShellCommandInstance instance = new ShellCommandInstance(CLibraryCommands.CLibraryFunctionPrototypeDisabledCommand);
                // Both scopes are disposed in reverse order, closing the group before the
                // configuration pane section.
                using (context.AddConfigurationPaneContent())
                using (context.AddGroup(instance, ForCLibraryConfigurationPaneCollapsed))
                {
                    context.Add(CLibraryCommands.CLibraryFunctionPrototypeDisabledCommand);
                }
                return;
            }

            DesignerEditControlViewModel viewModel = DesignerEditControl.GetActiveDesigner(componentSelection.ComponentDefinition.Host);
            var glueOwnerViewModel = viewModel.TryGetViewModelForModel(componentSelection.ComponentDefinition.DefaultConfiguration);
            // The entry point view model is requested as a child of the default configuration's
            // view model, and the cast assumes any view model made for an entry point is of this
            // type.
            var entryPointViewModel = (CLibraryEntryPointViewModel)viewModel.FindOrCreateViewModelForModel(glueOwnerViewModel, entryPoint);

            entryPointViewModel?.CreateCommandContentForConfigurationPane(context);
        }

        /// <summary>
        /// Built on first use and then shared by every call. It starts collapsed, shows a tooltip,
        /// and does not take the tooltip title from the command.
        /// </summary>
        private static ICommandVisualLayoutFactory ForCLibraryConfigurationPaneCollapsed => _forCLibraryConfigurationPaneInstanceCollapsed.Value;
        private static readonly Lazy<CategoryLayoutFactory> _forCLibraryConfigurationPaneInstanceCollapsed =
            new Lazy<CategoryLayoutFactory>(() => new CategoryLayoutFactory
            {
                MarginForChildren = ConfigurationPaneExtensions.StandardMargin,
                StackPanelOrientation = System.Windows.Controls.Orientation.Vertical,
                StackPanelMargin = new SMThickness(0, 0, 0, 10),
                ExpanderMargin = new SMThickness(),
                InitializeToolTipTitleFromCommand = false,
                ShowToolTip = true,
                IsExpandedByDefault = false,
            });
    }
}
