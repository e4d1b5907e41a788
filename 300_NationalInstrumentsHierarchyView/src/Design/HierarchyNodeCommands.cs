/*
 * Commands that act on the selected hierarchy node. Both read the first HierarchyNode among the
 * selected models and ignore any further selection. ShowNameCommand has no execute handler; its
 * can-execute only fills the menu text with the node's user-visible name. ExpandAllCallers reveals
 * every hidden input dependency of that node in one committed user transaction. It is enabled only
 * while the node has hidden input dependencies.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.HierarchyViewer.Resources;
using NationalInstruments.HierarchyViewer.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;

namespace NationalInstruments.HierarchyViewer.Design
{
	/// <summary>
	/// Commands for dealing with hierarchy nodes
	/// </summary>
	public static class HierarchyNodeCommands
	{
        /// <summary>
        /// Prepended to each command's UniqueId, e.g. "NI.HierarchyNodeCommands:ExpandAllCallers".
        /// </summary>
        static readonly string UniqueIdPrefix = "NI.HierarchyNodeCommands:";

        /// <summary>
        /// Command to show the Hierarchy node's name
        /// </summary>
        public static readonly ICommandEx ShowNameCommand =
            new ShellSelectionRelayCommand(null, CanShowName)
            {
                UniqueId = HierarchyNodeCommands.UniqueIdPrefix + "ShowName",
                LabelTitle = LocalizedStrings.HierarchyViewerCommands_ShowName,
            };

        /// <summary>
        /// Command to expand all callers
        /// </summary>
        public static readonly ICommandEx ExpandAllCallers =
            new ShellSelectionRelayCommand(HandleExpandAllCallers, CanExpandAllCallers)
            {
                UniqueId = UniqueIdPrefix + "ExpandAllCallers",
                LabelTitle = LocalizedStrings.HierarchyViewerCommands_ExpandAllCallers,
            };

        /// <summary>This method gets called by ShowName command event handler.</summary>
        /// <param name="parameter">CommandParameter.</param>
        /// <param name="selection">The currently selected Hierarchy Node</param>
        /// <param name="host">The model provider.</param>
        /// <param name="site">The document edit site.</param>
        private static bool CanShowName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // When several items are selected, only the first hierarchy node is used; the method
            // returns true even when none is selected.
            var hierarchyNode= selection.GetSelectedModels<HierarchyNode>().FirstOrDefault();
            if (hierarchyNode != null)
            {
                TextCommandParameter.SetText(parameter, hierarchyNode.UserVisibleName);
            }
            return true;
        }
        static void HandleExpandAllCallers(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var hierarchyNode = selection.GetSelectedModels<HierarchyNode>().FirstOrDefault();
			if (hierarchyNode != null)
			{
				// The expansion runs as one user transaction, committed before disposal.
				using (var transaction = hierarchyNode.TransactionManager.BeginTransaction("Show all callers", TransactionPurpose.User))
				{
					hierarchyNode.ShowAllInputDependencies();
					transaction.Commit();
				}
			}
		}

		private static bool CanExpandAllCallers(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var hierarchyNode = selection.GetSelectedModels<HierarchyNode>().FirstOrDefault();
			// With no hierarchy node selected, or a node whose input dependencies are all visible,
			// the command is disabled.
			if (hierarchyNode != null && hierarchyNode.HasHiddenInputDependencies)
			{
				return true;
			}
			return false;
		}
	}
}
