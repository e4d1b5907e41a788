/*
 * Adds one convert-standalone-VI shell command to the File Import menu, the Project Explorer
 * toolbar's add-item drop-down and the Project Explorer context menu, but only when the
 * application feature set enables conversion command content and the standalone-VI toggle is on.
 * Every placement goes through AddStandaloneConversionCommand, and they differ only in weight and
 * an optional menu parent. The context menu gets the command only for a lone selected root project
 * item, or for a click on blank explorer space with nothing selected.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.Shell;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Restricted.ProjectExplorer.Design;

namespace NationalInstruments.Conversion.Launcher.View
{
    /// <summary>
    /// Class to export a CommandContentProvider for the Conversion command
    /// </summary>
    [ExportPushCommandContent]
    internal class ConversionCommandContentProvider : PushCommandContent
    {
        [Import]
        internal ICompositionHost Host { get; set; }

        public override void CreateApplicationContent(ICommandPresentationContext context)
        {
            base.CreateApplicationContent(context);
            // Base content is always created first; the conversion content is added only when both
            // conditions hold on this call.
            if (Host.GetSharedExportedValue<IApplicationFeatureSet>().SupportsConversionCommandContent() &&
                ConversionFeatureToggles.IsConvertStandaloneVIEnabled)
            {
                AddApplicationMenuStandaloneConversionCommandContent(context);
                AddProjectExplorerToolBarStandaloneConversionCommandContent(context);
            }
        }

        public override void CreateContextMenuContent(ICommandPresentationContext context, PlatformVisual sourceVisual)
        {
            base.CreateContextMenuContent(context, sourceVisual);
            if (Host.GetSharedExportedValue<IApplicationFeatureSet>().SupportsConversionCommandContent() &&
                ConversionFeatureToggles.IsConvertStandaloneVIEnabled)
            {
                AddProjectExplorerContextMenuStandaloneConversionCommandContentIfNecessary(context, sourceVisual);
            }
        }

        private void AddApplicationMenuStandaloneConversionCommandContent(ICommandPresentationContext context)
        {
            // Weight 0.9 orders the entry within File Import, and this is the only placement that
            // passes a menu parent.
            AddStandaloneConversionCommand(context, 0.9, MenuPathCommands.FileImportMenu);
        }

        private void AddProjectExplorerToolBarStandaloneConversionCommandContent(ICommandPresentationContext context)
        {
            // The nested scopes place the command inside the add-item drop-down of the explorer
            // toolbar's left group.
            using (context.AddProjectExplorerToolBarContent())
            {
                using (context.AddGroup(ShellToolBar.LeftGroupCommand))
                {
                    using (context.AddGroup(ProjectExplorerCommands.AddItemGroupCommand, DropDownButtonLayoutFactory.ForToolBar))
                    {
                        // Adding 0.0001 gives the command a weight just above Add File's, so it
                        // sits next to that entry in the drop-down.
                        AddStandaloneConversionCommand(context, ProjectExplorerCommands.AddFileWeight + 0.0001);
                    }
                }
            }
        }

        private void AddProjectExplorerContextMenuStandaloneConversionCommandContentIfNecessary(ICommandPresentationContext context,
            PlatformVisual sourceVisual)
        {
            // Subtracting 0.0001 weights the command just below Add Folder. Both context-menu
            // cases share this weight.
            double commandWeight = ProjectExplorerCommands.AddFolderWeight - 0.0001;
            AddRootProjectItemConversionCommandIfNecessary(context, sourceVisual, commandWeight);
            // Both checks run, and each adds the command only when its own data context type and
            // selection state match.
            AddBlankSpaceConversionCommandIfNecessary(context, sourceVisual, commandWeight);
        }

        private void AddRootProjectItemConversionCommandIfNecessary(ICommandPresentationContext context,
            PlatformVisual sourceVisual,
            double commandWeight)
        {
            // Requires a root item and no more than one selected item, so right-clicking the root
            // while other items are also selected adds nothing.
            if (sourceVisual.DataContext is ProjectItemViewModel selectedProjectItem &&
                ProjectItemContainerHelpers.IsRoot(selectedProjectItem) &&
                !ProjectExplorerHasMultipleItemsSelected(selectedProjectItem.ProjectExplorerViewModel))
            {
                AddStandaloneConversionCommand(context, commandWeight);
            }
        }

        private bool ProjectExplorerHasMultipleItemsSelected(ProjectExplorerViewModel projectExplorerViewModel)
        {
            return projectExplorerViewModel.SelectedProjectItems.Count() > 1;
        }

        private void AddBlankSpaceConversionCommandIfNecessary(ICommandPresentationContext context,
            PlatformVisual sourceVisual,
            double commandWeight)
        {
            // Requires an empty selection and a visual inside the explorer's window content, which
            // covers a click on blank explorer space.
            if (sourceVisual.DataContext is ProjectExplorerViewModel projectExplorerViewModel &&
                ProjectExplorerHasNoItemsSelected(projectExplorerViewModel) &&
                sourceVisual.IsWithinProjectExplorerWindowContent())
            {
                AddStandaloneConversionCommand(context, commandWeight);
            }
        }

        private bool ProjectExplorerHasNoItemsSelected(ProjectExplorerViewModel projectExplorerViewModel)
        {
            return projectExplorerViewModel.SelectedProjectItems.Count() == 0;
        }

        private void AddStandaloneConversionCommand(ICommandPresentationContext context, double commandWeight)
        {
            AddStandaloneConversionCommand(context, commandWeight, null);
        }

        private void AddStandaloneConversionCommand(ICommandPresentationContext context, double commandWeight, ICommandEx menuParent)
        {
            var convertStandaloneVICommand = new ShellCommandInstance(StandaloneFileConversionCommands.ConvertVICommand)
            {
                Weight = commandWeight
            };
            // A null parent leaves MenuParent unset, which is what the toolbar and context-menu
            // callers pass.
            if (menuParent != null)
            {
                convertStandaloneVICommand.MenuParent = menuParent;
            }
            context.Add(convertStandaloneVICommand);
        }
    }
}
