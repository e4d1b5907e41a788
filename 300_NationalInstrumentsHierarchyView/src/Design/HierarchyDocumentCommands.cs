/*
 * Defines the hierarchy document's shell commands as static fields: refresh, show document name,
 * expand all, collapse all, diagram cleanup and a show-label checkbox. Each command pairs an
 * execute handler with a can-execute predicate. Expand, collapse and cleanup are disabled only
 * when `IsDiagramEmpty` finds an existing but empty node list. Handlers reach the root diagram
 * through the active document's hierarchy definition. Every change to the diagram runs inside a
 * user transaction that is committed before the `using` block disposes it.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;
using NationalInstruments.HierarchyViewer.Resources;
using NationalInstruments.HierarchyViewer.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Design;

namespace NationalInstruments.HierarchyViewer.Design
{
	/// <summary>Commands used in the <see cref="HierarchyDocument"/>.</summary>
	public static class HierarchyDocumentCommands
	{	
        /// <summary>
        /// Prepended to each command's UniqueId, e.g.
        /// "NI.HierarchyDocumentCommands:RefreshCommand".
        /// </summary>
        static readonly string _uniqueIdPrefix = "NI.HierarchyDocumentCommands:";

        /// <summary>
        /// Refresh.
        /// </summary>
        public static readonly ShellRelayCommand RefreshCommand =
            new ShellRelayCommand(OnRefresh)
            {
                UniqueId = _uniqueIdPrefix + "RefreshCommand",
                LabelTitle = LocalizedStrings.RefreshCommand_Name
            };
        /// <summary>
        /// Reads the document from the edit control rather than ActiveDocument; a document that is
        /// not a HierarchyDocument makes this a no-op.
        /// </summary>
        private static void OnRefresh(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ((site.EditControl.Document as HierarchyDocument))?.RefreshHierarchyDocument();
        }

        /// <summary>
        /// Show Name Command
        /// </summary>
        public static readonly ICommandEx ShowDocumentNameCommand =
            new ShellRelayCommand(null, CanShowDocumentName)
            {
                UniqueId = _uniqueIdPrefix + "ShowName",
                LabelTitle = LocalizedStrings.HierarchyViewerCommands_ShowName
            };

        /// <summary>Hooked to current hierarchy document</summary>
        public static readonly ICommandEx ExpandAllCommand = new ShellRelayCommand(HandleExpandAll, (parameter, host, site) => !IsDiagramEmpty(parameter, host, site))
        {
            UniqueId = _uniqueIdPrefix + "ExpandAll",
            LabelTitle = LocalizedStrings.ExpandAll,
            UIType = "button",
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(HierarchyDocument), @"resources/HierarchyExpandAll_16x16.png")
        };

        /// <summary>Hooked to current hierarchy document</summary>
        public static readonly ICommandEx CollapseAllCommand = new ShellRelayCommand(HandleCollapseAll, (parameter, host, site) => !IsDiagramEmpty(parameter, host, site))
        {
            UniqueId = _uniqueIdPrefix + "CollapseAll",
            LabelTitle = LocalizedStrings.CollapseAll,
            UIType = "button",
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(HierarchyDocument), @"resources/HierarchyCollapseAll_16x16.png")
        };

        /// <summary>Cleanup Diagram Command</summary>
        public static readonly ICommandEx CleanupDiagram = DiagramCleanupCommands.CreateCleanupCommand(HandleCleanupDiagram, (parameter, host, site) => !IsDiagramEmpty(parameter, host, site));
        private static void HandleCleanupDiagram(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {            
            HierarchyDiagram diagram = GetHierarchyDiagram(site);
            SelectionToolViewModel selectionTool = null;
            PlatformVisual selectedItem = default(PlatformVisual);
            // The first selected view is remembered and everything is deselected before layout, so
            // the item can be reselected afterwards; only that first item is restored.
            if (site.ActiveSelection.Any())
            {
                selectedItem = site.ActiveSelection.First().View;
                selectionTool = (SelectionToolViewModel)SelectionToolViewModel.GetSelectionTool(selectedItem);
                selectionTool.DeselectAll();
            }

            // The shared AutoLayoutManager lays out the diagram, and its result tells
            // TryBringDiagramIntoView what to scroll into view.
            var layoutResult = host.GetSharedExportedValue<AutoLayoutManager>().DoLayout(diagram, diagram.CreateLayoutContext());
            DiagramCleanupCommands.TryBringDiagramIntoView(site, site.ActiveDocumentEditor.Designer, layoutResult);

            // Reselection happens only if something was selected before; if the view's DataContext
            // is not an IViewModel, null is passed to SelectItem.
            if (selectionTool != null)
            {
                if (selectedItem != default(PlatformVisual))
                {
                    selectionTool.SelectItem(selectedItem.AsFrameworkElement?.DataContext as IViewModel, true);
                }
            }
        }

        /// <summary>
        /// Determines whether this Hierarchy document can show name.
        /// </summary>
        private static bool CanShowDocumentName(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			// This predicate doubles as the label provider: when the document has an Envoy it
			// writes the document name into the text parameter. It always returns true, and the
			// command has no execute handler.
			HierarchyDocument doc = site.ActiveDocument as HierarchyDocument;
			if (doc?.Envoy != null)
			{
				TextCommandParameter.SetText(parameter, doc.DocumentName);
			}
			return true;
		}

		/// <summary>
		/// Handles the Show Label command.
		/// </summary>
		private static void OnShowLabelCommand(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			ICheckableCommandParameter checkableCommandParameter = parameter as ICheckableCommandParameter;
			// Execution relies on the checkbox parameter carrying a value; IsChecked.Value below
			// reads it directly.
			Log.Assert(checkableCommandParameter != null && checkableCommandParameter.IsChecked != null, "Parameter is not null.");
			HierarchyDocument hierarchyDocument = site.EditControl.Document as HierarchyDocument;
			if (hierarchyDocument != null)
			{
				ToggleShowLabelForAllNodes(hierarchyDocument, checkableCommandParameter.IsChecked.Value);
			}
		}

		private static void ToggleShowLabelForAllNodes(HierarchyDocument document, bool labelsVisible)
		{
			var diagram = document.HierarchyDefinition.RootDiagram;
			// Wrapping the flag change in a user transaction records it as one user edit on the
			// diagram's transaction manager.
			using (var transaction = diagram.TransactionManager.BeginTransaction("Show Label", TransactionPurpose.User))
			{
				diagram.LabelsVisible = labelsVisible;
				transaction.Commit();
			}
		}

		/// <summary>
		/// Pushes the diagram's current LabelsVisible into the checkbox state so the UI mirrors the
		/// model; always reports the command as enabled.
		/// </summary>
		private static bool OnCanShowLabelCommand(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			ICheckableCommandParameter checkableCommandParameter = parameter as ICheckableCommandParameter;
			if (checkableCommandParameter != null)
			{
				HierarchyDocument hierarchyDocument = site.EditControl.Document as HierarchyDocument;
				if (hierarchyDocument != null)
				{
					checkableCommandParameter.IsChecked = hierarchyDocument.HierarchyDefinition.RootDiagram.LabelsVisible;
				}
			}
			return true;
		}

        /// <summary>
        /// Handles the Show Label Command
        /// </summary>
        public static readonly ICommandEx ShowLabelCommand = new ShellRelayCommand(OnShowLabelCommand, OnCanShowLabelCommand)
		{
			LabelTitle = LocalizedStrings.HierarchyViewerCommands_ShowLabel,
            UIType = "checkBox",
            UniqueId = _uniqueIdPrefix + "ShowLabelCommand"
        };
        #region Helpers

        private static HierarchyDiagram GetHierarchyDiagram(DocumentEditSite site)
        {
            // Returns null when the site is null, the active document is not a HierarchyDocument,
            // or it has no hierarchy definition.
            return (site?.ActiveDocument as HierarchyDocument)?.HierarchyDefinition?.RootDiagram;
        }

        private static bool IsDiagramEmpty(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // True only when the node list exists and is empty. With 0 nodes, Any() is false, so
            // the result is true and the commands are disabled; a null diagram or node list gives
            // null, which is not false, so the commands stay enabled.
            return GetHierarchyDiagram(site)?.HierarchyNodes?.Any() == false;
        }
        private static void HandleExpandAll(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var diagram = GetHierarchyDiagram(site);
            if (diagram == null)
                return;

            // When every node already shows its dependencies, there is nothing to expand.
            if (!diagram.HierarchyNodes.Any(node => !node.IsShowingDependencies))
                return;
            
            // Expansion rebuilds the whole diagram rather than toggling nodes: it clears the
            // diagram and its source-model mapping, then re-initializes from the source model and
            // lays it out.
            using (var transaction = diagram.TransactionManager.BeginTransaction("Remove all nodes from the diagram", TransactionPurpose.User))
            {
                diagram.ClearHierarchyDiagramAndSourceModelMapping();
                diagram.InitializeSourceModelAndDoLayout();
                transaction.Commit();
            }
        }

        private static void HandleCollapseAll(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var diagram = GetHierarchyDiagram(site);
            if (diagram == null || !ShouldCollapseAll(diagram))
                return;

            // The top-level nodes survive collapsing: they stop showing dependencies and lose
            // their output wires, and every other node is removed together with its wires.
            var nodes = diagram.GetTopLevelNodes();
            using (var transaction = diagram.TransactionManager.BeginTransaction("Remove all nodes from the diagram", TransactionPurpose.User))
            {
                foreach (var node in nodes)
                {
                    node.IsShowingDependencies = false;
                    node.RemoveOutputWire();
                }
                // ToList materializes the nodes to remove before removal changes HierarchyNodes
                // during enumeration.
                foreach (var node in diagram.HierarchyNodes.Except(nodes).ToList())
                {
                    node.RemoveNodeAndConnectedWires();
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Collapsing is needed if any node shows dependencies; otherwise only if some node is not
        /// a leaf. For example, if no node shows dependencies and all are leaves, the result is
        /// false and nothing happens.
        /// </summary>
        private static bool ShouldCollapseAll(HierarchyDiagram diagram)
        {
            if (!diagram.HierarchyNodes.Any(node => node.IsShowingDependencies))
            {
                return diagram.HierarchyNodes.Any(node => !node.IsLeafNode);
            }
            return true;
        }

        #endregion
    }
}
