using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Comparison;
using NationalInstruments.Composition;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Menu
{
    /// <summary>
    /// A class that provides the 'Compare ...' commands to the right click context menu in project explorer and component editor 
    /// and the 'Review -> Compare -> ..' commands to the main menu. 
    /// </summary>
    [ExportPushCommandContent, BindsToKeyword("StudioWindow")]
    internal class CompareMenuProvider : PushCommandContent
    {
        /// <summary>
        /// Root command for review
        /// </summary>
        public static readonly ICommandEx ReviewMenu = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop) {LabelTitle = CompareCommandStrings.ReviewMenuName};

        /// <summary>
        /// Compare command under the review menu
        /// </summary>
        public static readonly ICommandEx ReviewCompareMenu = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop) { LabelTitle = CompareCommandStrings.CompareMenuName, MenuParent = ReviewMenu};

        /// <summary>
        /// Supplied by MEF composition; IsFileTypeSupportedByCompare dereferences it, so it must be
        /// set before a context menu is built.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <inheritdoc />
        public override void CreateContextMenuContent(ICommandPresentationContext context, PlatformVisual sourceVisual)
        {
            // Base content is added before any early return, so selections that cannot be compared
            // still get it.
            base.CreateContextMenuContent(context, sourceVisual);
            List<Envoy> envoys = null;

            // Project explorer rows carry a ProjectItemViewModel as DataContext; any other visual
            // falls through to the component editor path.
            var viewModel = sourceVisual.DataContext as ProjectItemViewModel;
            if (viewModel != null)
            {               
                /*
                 * When the CompareMenuProvider is used in project explorer:
                 * We need to get selected items from the project explorer view model, because when right click on selected item(s) then
                 * context.Selection cannot retrieve the selected item(s) properly but projectExplorerViewModel does. 
                 * This issue does not exist for component editor, so we can use context.Selection for component editor, but for consistency,
                 * we still get selected item(s) similar to the way we do for project explorer. 
                 */
                envoys = viewModel.ProjectExplorerViewModel.SelectedProjectItems.Select(x => x.Envoy).ToList();
            }
            else
            {
                // When the CompareMenuProvider is used in component editor
                var componentViewModel = context.Selection.FirstOrDefault() as NationalInstruments.MocCommon.Components.Design.ComponentViewModel;
                if (componentViewModel != null)
                {
                    envoys = componentViewModel.SelectedEnvoys.ToList();
                }
            }

            // Neither path recognized the selection, so no compare items are offered.
            if (envoys == null)
            {
                return;
            }

            // Rows without an envoy are dropped before counting. For example, three selected rows
            // with one null still offer a two-item compare.
            envoys.RemoveWhere(e => e == null);
            var selectionCount = envoys.Count;
            
            // Compare takes either one item or two items against each other. Zero items, or three
            // or more, show nothing.
            if (selectionCount != 1 && selectionCount != 2)
            {
                return;
            }

            var first = envoys.First();
            // Null when only one item is selected, which selects the single-item "Compare" label
            // below.
            var last = envoys.ElementAtOrDefault(1);

            // returns if the file types are not comparable, could add an optimization to check cases like having two identical .lvlib
            if (!IsFileTypeSupportedByCompare(first.OverridingModelDefinitionType) 
                || last != null && last.OverridingModelDefinitionType != first.OverridingModelDefinitionType)
            {
                return;
            }

            // SectionWeight not strictly necessary, but if a command plugin incorrectly doesn't use
            // section weights then it provides a consistent, alphabetical order, which is best order.
            var preSeparator = new ShellCommandInstance(CommandHelpers.SeparatorItem) { Weight = CompareCommands.ContextMenuSectionWeight };
            // The separators bracket the compare items within the context menu section weight.
            context.Add(preSeparator);

            // Add "Compare Changes"/"Compare" menu item based on selection
            AddCompareItemsToContext(context, first, last);

            // The 0.009 offset keeps the closing separator in the same section but after the
            // opening separator.
            var postSeparator = new ShellCommandInstance(CommandHelpers.SeparatorItem) { Weight = CompareCommands.ContextMenuSectionWeight + 0.009 };
            context.Add(postSeparator);
        }

        private static void AddCompareItemsToContext(ICommandPresentationContext context, Envoy leftItem, Envoy rightItem)
        {
            // The right item may be null; the parameter carries both sides so the command decides
            // what to compare against.
            var parameter = new CompareItemsCommandParameter(leftItem, rightItem);
            var compareItemCommand = new ShellCommandInstance(CompareCommands.CompareItemsCommand, parameter);

            if (rightItem == null)
            {
                // When the right item is null, the big assumption (which is also the current behavior) is that the left item is different than the active document
                // so we change its label to "Compare" instead of "Compare Changes" since it implies more like two separate items to be compared than the left item 
                // and the right item are different versions of the same item.
                compareItemCommand.LabelTitle = CompareCommandStrings.CompareItemCommandName;
                // Loaded from resources beside CompareCommands; the path is relative to that
                // type's assembly.
                compareItemCommand.SmallImageSource = (ImageSource)ResourceHelpers.LoadBitmapImage(typeof(CompareCommands), "Images/LVCommand_OpenFile_16x16.png");
            }
            
            context.Add(compareItemCommand);
        }

        /// <inheritdoc />
        public override void CreateApplicationContent(ICommandPresentationContext context)
        {
            base.CreateApplicationContent(context);
            
            // The main menu gets the active-document compare command plus a File menu separator at
            // weight 0.78.
            context.Add(CompareCommands.CompareActiveDocumentCommand);
            context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem){MenuParent = MenuPathCommands.FileMenu, Weight = 0.78});
        }

        private bool IsFileTypeSupportedByCompare(BindingKeyword fileType)
        {
            // Asked on every menu build, so the manager's supported types decide visibility each
            // time the menu opens.
            return this.Host.GetSharedExportedValue<ICompareEngineManager>().IsFileTypeSupportedByCompare(fileType);
        }
    }
}
