/*
 * Rebuilds diagram (document) content from the system model facade and keeps node positions in
 * step between the two. RegenerateAllDocumentModels first empties the root diagram, saving each
 * node's bounds into the model's LayoutSymbols.Bounds. It then recreates content for every root
 * process tree and root channel, and either restores the saved positions or requests full
 * formatting. RegenerateProcessMappingsAndDocumentModelWhereRequired walks the existing content
 * and fills the caller's model-to-content mapping. In the same pass it deletes stale
 * unknown-hardware content and content with no model counterpart, creates any missing content, and
 * restores the saved root positions. Content is created only for model items that lack it, so
 * repeated calls do not duplicate it.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;

using NationalInstruments.SourceModel;

using ISystemDocumentContent = NationalInstruments.MetaDiagram.SourceModel.ISystemDocumentContent;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    internal sealed class DocumentModelRegenerator
    {
        /// <summary>
        /// Taken from the definition; used to list root processes and to write symbols onto model
        /// content.
        /// </summary>
        private IFacade Facade { get; }

        private ISystemDocumentContentManager SystemDocumentContentManager { get; }

        private readonly SystemDiagramDefinition _systemDiagramDefinition;

        public DocumentModelRegenerator(
            SystemDiagramDefinition systemDiagramDefinition,
            ISystemDocumentContentManager contentManager)
        {
            _systemDiagramDefinition = systemDiagramDefinition;
            Facade = _systemDiagramDefinition.SystemModelFacade;
            SystemDocumentContentManager = contentManager;
        }

        #region RegenerateAllDocumentModels

        /// <summary>
        /// The order matters: removal saves bounds into the model, and the regeneration step reads
        /// them back when it restores layout.
        /// </summary>
        public void RegenerateAllDocumentModels()
        {
            RemoveAllSystemDocumentContent();
            RegenerateDocumentModel();
        }

        #endregion RegenerateAllDocumentModels

        #region RegenerateProcessMappingsAndDocumentModelWhereRequired

        /// <summary>
        /// This code does several things, depending on the context.
        ///  (1) If this is the first time through, create process mapping.
        ///  (2) If processes have been added or removed since we were here last, update the diagram
        ///  (3) If the layout symbols in the system are dirty, restore the layout symbols.
        /// </summary>
        public void RegenerateProcessMappingsAndDocumentModelWhereRequired(
            TransactedOneToManyDictionary<Content, Content> processMappings)
        {
            // Deletion waits until the walk is over. Because the walk is breadth-first, an
            // ancestor is visited, and possibly marked, before its descendants, and the ancestor
            // checks depend on that.
            var contentsToDelete = new HashSet<ISystemDiagramContent>();
            foreach (var systemDiagramContent in _systemDiagramDefinition.RootDiagram
                .GetSelfAndDescendantsBreadthFirst().OfType<ISystemDiagramContent>())
            {
                var systemContent = systemDiagramContent.SystemModelContent;

                // Skip unknown document content, can't map and they don't have a model counterpart
                // Just save layout symbols
                if (systemContent != null)
                {
                    // Unknown model items are flagged so that document content is generated for
                    // them.
                    MarkUnknownContentNeedingDocumentContent(systemContent);
                    // Unknown-hardware content whose model item is no longer unknown is dropped,
                    // and so is anything under a dropped ancestor. Its bounds are written into the
                    // model before it goes.
                    if (ShouldDeleteUnknownDocumentContent(systemDiagramContent, contentsToDelete) ||
                        IsAncestorMarkedForDeletion(systemDiagramContent, contentsToDelete))
                    {
                        SaveLayoutBounds(systemDiagramContent);
                    }
                    else
                    {
                        // All other content becomes a model-to-content mapping; both casts assume
                        // the objects derive from Content.
                        processMappings.Add((Content)systemContent, (Content)systemDiagramContent);
                    }
                }
                else
                {
                    // Content with no model counterpart is deleted, unless it is a hardware group
                    // diagram or an ancestor is already marked.
                    if (ShouldDeleteContent(systemDiagramContent, contentsToDelete))
                    {
                        contentsToDelete.Add(systemDiagramContent);
                    }
                }
            }

            if (contentsToDelete.Any())
            {
                DeleteDocumentContentsAndCleanRootDiagram(contentsToDelete);
            }

            RegenerateDocumentModelWhereRequired();

            // Must save layout symbols to the document, because when
            // buildtime changes are made we regenerate system document
            // model from source model, so we would otherwise lose
            // those memories.
            RestoreDocumentModelLayoutInformation();
        }

        /// <summary>
        /// Has a side effect: when it returns true, it has also added the content to the set.
        /// </summary>
        private bool ShouldDeleteUnknownDocumentContent(
            ISystemDiagramContent systemDiagramContent,
            ICollection<ISystemDiagramContent> contentsToDelete)
        {
            var systemContent = systemDiagramContent.SystemModelContent;
            var shouldDelete = systemDiagramContent is UnknownSystemHardware
                               && !UnknownSystemModelContent.IsUnknown(systemContent)
                               && ShouldDeleteContent(systemDiagramContent, contentsToDelete);
            if (shouldDelete)
            {
                contentsToDelete.Add(systemDiagramContent);
            }

            return shouldDelete;
        }

        private void MarkUnknownContentNeedingDocumentContent(ISystemModelContent systemModelContent)
        {
            if (UnknownSystemModelContent.IsUnknown(systemModelContent))
            {
                Facade.SetValue(
                systemModelContent,
                SystemDiagramSymbols.ShouldGenerateUnknownDocumentContent,
                true);
            }
        }

        /// <summary>
        /// Hardware group diagrams are never chosen here. Descendants of marked content are not
        /// added on their own, so each subtree is removed once, from its top.
        /// </summary>
        private static bool ShouldDeleteContent(
            ISystemDocumentContent systemDiagramContent,
            IEnumerable<ISystemDocumentContent> contentsToDelete)
        {
            return !(systemDiagramContent is SystemHardwareGroupDiagram) &&
                   !IsAncestorMarkedForDeletion(systemDiagramContent, contentsToDelete);
        }

        private static bool IsAncestorMarkedForDeletion(
            ISystemDocumentContent systemDiagramContent,
            IEnumerable<ISystemDocumentContent> contentsToDelete)
        {
            // The cast assumes every marked item is an Element; the test is true if any marked
            // item is among the content's ancestors.
            return contentsToDelete.Cast<Element>().Intersect(systemDiagramContent.GetAncestors()).Any();
        }

        private void DeleteDocumentContentsAndCleanRootDiagram(ICollection<ISystemDiagramContent> contentsToDelete)
        {
            // The root-level hardware is found before deletion, and Distinct makes each root
            // relayout only once, however many of its children were removed.
            var hardwareToRelayout = contentsToDelete
                .Select(SystemHardwareUtilities.FindRootLevelHardware)
                .WhereNotNull()
                .Distinct()
                .ToList();

            DeleteDocumentContents(contentsToDelete);
            RelayoutContents(hardwareToRelayout);
        }

        private void DeleteDocumentContents(IEnumerable<ISystemDocumentContent> contentsToDelete)
        {
            // Content whose owner is not a document content container is left in place.
            foreach (var content in contentsToDelete)
            {
                (content.Owner as ISystemDocumentContentContainer)?.RemoveSystemDocumentContent(content);
            }
        }

        private static void RelayoutContents(IEnumerable<ISystemDiagramContent> contentsToRelayout)
        {
            foreach (var contentToRelayout in contentsToRelayout)
            {
                // Asks each affected root to recompute its layout after its children were removed.
                contentToRelayout.LayoutManager.OnBoundsChanged();
            }
        }

        private bool DoesContentAlreadyExist(ISystemModelContent systemContent)
        {
            return SystemDocumentContentManager.TryGetSystemDocumentContent(systemContent, out _);
        }

        /// <summary>
        /// Copies only the position (Left, Top) from the saved bounds; each element keeps its
        /// current size. Example: saved (50, 80, 300, 200) on a node that is 120 by 60 gives (50,
        /// 80, 120, 60). The type checks run in order, and the first match wins. Returns true if
        /// any content was moved. Content of other types, and model items without saved bounds, are
        /// left unchanged.
        /// </summary>
        private static bool UpdateDocumentModelLayoutInformation(
            ISystemModelContent systemContent,
            IEnumerable<ISystemDocumentContent> documentModelContent)
        {
            var layoutInfoWasSet = false;
            if (documentModelContent != null)
            {
                foreach (var documentContent in documentModelContent)
                {
                    SMRect bounds;

                    if (systemContent.TryGetValue(LayoutSymbols.Bounds, out bounds))
                    {
                        // Restore layout symbols from source model to document
                        if (documentContent is Structure)
                        {
                            var structureDocumentContent = documentContent as Structure;
                            structureDocumentContent.Bounds = new SMRect(bounds.Left, bounds.Top, structureDocumentContent.Bounds.Width, structureDocumentContent.Bounds.Height);
                            layoutInfoWasSet = true;
                        }
                        else if (documentContent is Node)
                        {
                            var nodeDocumentContent = documentContent as Node;
                            nodeDocumentContent.Bounds = new SMRect(bounds.Left, bounds.Top, nodeDocumentContent.Bounds.Width, nodeDocumentContent.Bounds.Height);
                            layoutInfoWasSet = true;
                        }
                        else if (documentContent is Diagram)
                        {
                            var diagramDocumentContent = documentContent as Diagram;
                            diagramDocumentContent.Bounds = new SMRect(bounds.Left, bounds.Top, diagramDocumentContent.Bounds.Width, diagramDocumentContent.Bounds.Height);
                            layoutInfoWasSet = true;
                        }
                        else if (documentContent is DiagramDecoration)
                        {
                            var diagramDecorationDocumentContent = documentContent as DiagramDecoration;
                            diagramDecorationDocumentContent.Bounds = new SMRect(bounds.Left, bounds.Top, diagramDecorationDocumentContent.Bounds.Width, diagramDecorationDocumentContent.Bounds.Height);
                            layoutInfoWasSet = true;
                        }
                        else if (documentContent is BorderNode)
                        {
                            var borderNodeDocumentContent = documentContent as BorderNode;
                            borderNodeDocumentContent.Bounds = new SMRect(bounds.Left, bounds.Top, borderNodeDocumentContent.Bounds.Width, borderNodeDocumentContent.Bounds.Height);
                            layoutInfoWasSet = true;
                        }
                    }
                }
            }

            return layoutInfoWasSet;
        }

        private void RemoveAllSystemDocumentContent()
        {
            var rootDiagram = _systemDiagramDefinition.RootDiagram;
            // Always takes the first component and removes it, looping until the diagram is empty.
            while (rootDiagram.Components.Any())
            {
                var documentContent = rootDiagram.Components.First();
                // Bounds and unknown flags are recorded before removal, while the content still
                // links to its model item.
                SaveLayoutBounds(documentContent as ISystemDiagramContent);
                MarkUnknownContentsNeedingDocumentContents(documentContent);
                rootDiagram.RemoveSystemDocumentContent(documentContent);
            }

            ((SystemDesignerContentManager)SystemDocumentContentManager).ClearAllMappings();
        }

        private void SaveLayoutBounds(ISystemDiagramContent systemDiagramContent)
        {
            // Saved bounds are updated whenever they differ from the node's current position;
            // non-node content and unrooted model content are skipped.
            if (systemDiagramContent is Node && systemDiagramContent.SystemModelContent.IsRooted())
            {
                SMRect bounds;
                // Missing saved bounds count as different, so the first save always writes.
                if (!systemDiagramContent.SystemModelContent.TryGetValue(LayoutSymbols.Bounds, out bounds) ||
                    !bounds.Equals(((Node)systemDiagramContent).Bounds))
                {
                    bounds = ((Node)systemDiagramContent).Bounds;
                    Facade.SetValue(systemDiagramContent.SystemModelContent, LayoutSymbols.Bounds, bounds);
                }
            }
        }

        private void MarkUnknownContentsNeedingDocumentContents(Element documentContent)
        {
            foreach (var documentModelContent in documentContent
                .GetSelfAndDescendantsBreadthFirst()
                .OfType<ISystemDiagramContent>())
            {
                if (documentModelContent.SystemModelContent != null)
                {
                    MarkUnknownContentNeedingDocumentContent(documentModelContent.SystemModelContent);
                }
            }
        }

        /// <summary>
        /// Create a diagram model element for the given system model
        /// content if a diagram model element for that content doesn't
        /// already exist.
        /// </summary>
        /// <param name="systemContent">The system model element</param>
        private void CreateNewSystemDocumentContentIfNoneExists(ISystemModelContent systemContent)
        {
            if (!DoesContentAlreadyExist(systemContent))
            {
                SystemDocumentContentManager.CreateAndAddSystemDocumentContent(systemContent);
            }
        }

        /// <summary>
        /// Regenerates the document model under the specified system model element's sub-diagram.
        /// </summary>
        /// <param name="process">The system model process.</param>
        private void RegenerateSystemDocumentContent(IProcess process)
        {
            // Depth-first: the process, then each subprocess recursively, then the process's own
            // channels.
            CreateNewSystemDocumentContentIfNoneExists(process);
            foreach (var subprocess in process.Subprocesses)
            {
                RegenerateSystemDocumentContent(subprocess);
            }
            foreach (var channel in process.Channels)
            {
                CreateNewSystemDocumentContentIfNoneExists(channel);
            }
        }

        private void RegenerateDocumentModel()
        {
            // Content is created before layout is restored, so the restore has elements to
            // position.
            RegenerateDocumentModelWhereRequired();
            UpdateLayout();
            CreateRootChannels();
        }

        #endregion RegenerateProcessMappingsAndDocumentModelWhereRequired

        #region RestoreDocumentModelLayoutInformation

        /// <summary>
        /// Restore document model symbols if we have them.
        /// </summary>
        /// <returns><c>true</c> if layout information saved.</returns>
        private bool RestoreDocumentModelLayoutInformation()
        {
            var layoutInfoWasSet = false;
            foreach (var root in Facade.RootTree.RootProcesses())
            {
                IEnumerable<ISystemDocumentContent> documentModelContent;
                // The return value is not checked; the update step below accepts a null content
                // set and then reports nothing set.
                SystemDocumentContentManager.TryGetSystemDocumentContent(
                    root,
                    out documentModelContent);

                if (UpdateDocumentModelLayoutInformation(root, documentModelContent))
                {
                    layoutInfoWasSet = true;
                }
            }

            return layoutInfoWasSet;
        }

        #endregion RestoreDocumentModelLayoutInformation

        #region UpdateDocumentModelExtras

        private void UpdateLayout()
        {
            // Only root processes have positions restored. If none had saved bounds but root
            // processes exist, the whole document is flagged for formatting; with no processes
            // nothing is flagged.
            var hadPersistedBounds = RestoreDocumentModelLayoutInformation();

            // Nothing to update if there are no processes.
            if (!hadPersistedBounds && Facade.RootTree.RootProcesses().Any())
            {
                // Format the document if we created it.
                _systemDiagramDefinition.DocumentFormatOptions |=
                    SystemDiagramInitializeFormatOptions.All;
            }
        }

        /// <summary>
        /// Create model elements for root-level channels.
        /// </summary>
        private void CreateRootChannels()
        {
            // Only channels at the top of the tree; channels inside processes are created while
            // walking their process.
            var rootChannels = Facade.RootTree.Roots.OfType<IChannel>();
            foreach (var rootChannel in rootChannels)
            {
                CreateNewSystemDocumentContentIfNoneExists(rootChannel);
            }
        }

        #endregion UpdateDocumentModelExtras

        #region UpdateDocumentModelWhereRequired

        /// <summary>
        /// Update the system diagram children for every process referenced in the given facade.
        /// The method modifies systemDiagramDefinition.RootDiagram.Components.
        /// </summary>
        private void RegenerateDocumentModelWhereRequired()
        {
            // Each root process is walked with its subprocesses and channels; existing content is
            // kept.
            foreach (var process in Facade.RootTree.RootProcesses())
            {
                RegenerateSystemDocumentContent(process);
            }
        }

        #endregion UpdateDocumentModelWhereRequired
    }
}
