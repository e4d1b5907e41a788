/*
 * Defines two shell relay commands that expand or collapse a FilteredTreeView. Each command pairs
 * an action with a can-execute check. All four handlers find the tree the same way: they ask the
 * command parameter, as an IQueryService, for FilteredTreeView services and take the first one.
 * When no tree is found, the checks return false and the actions do nothing, so the command stays
 * disabled rather than failing.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Controls.Shell
{
    internal static class FilteredTreeViewCommands
    {
        /// <summary>
        /// Command to expand the filtered treeview using the Path Browser.
        /// </summary>
        public static readonly ICommandEx ExpandTreeCommand = new ShellRelayCommand(ExpandTree, TreeIsNotCompletelyExpanded)
        {
            UniqueId = "FilteredTreeViewCommands:ExpandTreeCommand",
            LabelTitle = PlatformFramework.Resources.LocalizedStrings.FilteredTreeView_ExpandAll
        };

        /// <summary>
        /// Command to collapse the filtered treeview using the Path Browser.
        /// </summary>
        public static readonly ICommandEx CollapseTreeCommand = new ShellRelayCommand(CollapseTree, TreeIsNotCompletelyCollapsed)
        {
            UniqueId = "FilteredTreeViewCommands:CollapseTreeCommand",
            LabelTitle = PlatformFramework.Resources.LocalizedStrings.FilteredTreeView_CollapseAll
        };

        private static bool TreeIsNotCompletelyExpanded(ICommandParameter parameter,
            NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            // The cast requires the parameter to implement IQueryService; any other parameter type
            // makes the cast throw InvalidCastException.
            FilteredTreeView tree = ((IQueryService)parameter).QueryService<FilteredTreeView>().FirstOrDefault();

            // Enabled only while the tree itself reports that it is not completely expanded.
            return tree != null && tree.TreeIsNotCompletelyExpanded();
        }

        private static void ExpandTree(ICommandParameter parameter,
            NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            FilteredTreeView tree = ((IQueryService)parameter).QueryService<FilteredTreeView>().FirstOrDefault();

            // The null-conditional call turns a missing tree into a no-op.
            tree?.ExpandTree();
        }

        private static bool TreeIsNotCompletelyCollapsed(ICommandParameter parameter,
            NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            FilteredTreeView tree = ((IQueryService)parameter).QueryService<FilteredTreeView>().FirstOrDefault();

            // This mirrors the expand check: enabled only while the tree reports that it is not
            // completely collapsed.
            return tree != null && tree.TreeIsNotCompletelyCollapsed();
        }

        private static void CollapseTree(ICommandParameter parameter,
            NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            FilteredTreeView tree = ((IQueryService)parameter).QueryService<FilteredTreeView>().FirstOrDefault();

            tree?.CollapseTree();
        }

    }
}
