using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System.Diagnostics;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Helper designed to restore the System Diagram document model so it matches the system model.
    /// All the code here is dependent upon the fact that system model elements should have
    /// exactly one backing system facade content element. Any deviations from this would
    /// be a severe bug that would be unrecoverable by this class.
    /// 
    /// The System Diagram can be a complex model to regenerate.  The system model is composed of both hardware (parts) and processes/channels (connections).
    /// The system diagram places hardware in known locations rooted by an upper level diagram (chassis diagrams, SCCs, usb hub sections, etc).  Chassis diagrams
    /// in particular can be moved around the system diagram.  This algorithm must organize all the hardware in it's proper place within the diagram whenever
    /// a system model change occurs.  Here is the general algorithm:
    ///   + Create/update all the hardware under roots first. This means for each root, create all the pertinent subelements and correctly parent them.
    ///   + Create/update all the software/communications level stuff next. This should all be root based elements.  Process system invariant for channels
    ///     at this point.
    ///   + Once all hardware and software are properly parented into the diagram, update the physical channels.
    ///   + Run the auto layout algorithm at this point to give everything reasonable bounds.
    ///   + Create/update all roots at this point.  
    /// </summary>
    internal class DocumentModelRegenerator
    {
        /// <summary>
        /// The facade and content manager are read from this definition once, in the constructor,
        /// and are not refreshed if it changes later.
        /// </summary>
        private SystemDiagramDefinition _systemDiagramDefinition;

        private IFacade Facade { get; }

        private ISystemDocumentContentManager SystemDocumentContentManager { get; }

        public DocumentModelRegenerator(SystemDiagramDefinition systemDiagramDefinition, ISystemDocumentContentManager contentManager)
        {
            _systemDiagramDefinition = systemDiagramDefinition;
            this.Facade = _systemDiagramDefinition.SystemModelFacade;
            this.SystemDocumentContentManager = contentManager;
        }

        /// <summary>
        /// Regenerates the system diagram document model completely.
        /// </summary>
        public void RegenerateAllDocumentModels()
        {
            // Layout bounds and unknown markers are saved into the system model while content is
            // removed, so the rebuild that follows can restore positions.
            RemoveAllSystemDocumentContent();
            RegenerateDocumentModel();
        }

        /// <summary>
        /// Regenerates the the document model where required.  Additionally updates a specified <see cref="TransactedOneToManyDictionary"/>
        /// with new system model mappings to the document model for that content.  If new document content is required this method
        /// will also send notifications that the underlying system diagram changed.
        /// </summary>
        /// <param name="processMappings"></param>
        public void RegenerateProcessMappingsAndDocumentModelWhereRequired(TransactedOneToManyDictionary<Content, Content> processMappings)
        {
            // Breadth-first order visits parents before children, so a child whose ancestor is
            // already marked is kept out of both the mappings and the delete set.
            var contentsToDelete = new HashSet<ISystemDiagramContent>();
            foreach (var content in _systemDiagramDefinition.RootDiagram.GetSelfAndDescendantsBreadthFirst().OfType<ISystemDiagramContent>())
            {
                var systemModelContent = content.SystemModelContent;
                if (systemModelContent != null)
                {
                    // Special case for handling unknown content. In this case we need to force the system model content to have
                    // a document content match. This is needed when unknown hardware exists as as sibling to 852x chassis
                    // that have no main controller. The document model regens quickly and will destroy the unknown hardware
                    // connectors before it sees that the match type is Unknown, and therefore needs to have a connector.
                    MarkUnknownContentNeedingDocumentContent(systemModelContent);
                    // Stale unknown placeholders are queued for deletion here and skipped as
                    // mappings, but their bounds are saved first so a regenerated node can take
                    // their place.
                    if (!ShouldDeleteUnknownDocumentContent(content, contentsToDelete) &&
                        !IsAncestorMarkedForDeletion(content, contentsToDelete))
                    {
                        processMappings.Add(systemModelContent, content);
                    }
                    else
                    {
                        // Saving layout bounds prevents unknown content and potentially content users moved around from
                        // losing track of their location. In the unknown hardware case, we'll use RestoreDocumentModelLayoutInformation to restore their
                        // positions.
                        SaveLayoutBounds(content);
                    }
                }
                else if (ShouldDeleteContent(content, contentsToDelete))
                {
                    // Content with no system model backing is deleted unless it is a hardware
                    // group diagram or already covered by a deleted ancestor.
                    contentsToDelete.Add(content);
                }
            }

            // RegenerateProcessMappingsAndDocumentModelWhereRequired is only used in the migration wizard, so there shouldn't
            // ever be any content to delete unless the system does something crazy. The migration process will restart transaction
            // immediately after this method is called which will cause a new system update notification event.
#pragma warning disable NIA051 // API Requirements: Required keyword missing for this arguement.
            if (contentsToDelete.Any())
                DeleteDocumentContentsAndCleanRootDiagram(contentsToDelete);
#pragma warning restore NIA051 // API Requirements: Required keyword missing for this arguement.

            // Regeneration runs after the deletes so missing content is recreated, and bounds are
            // restored afterwards so recreated nodes return to their saved positions.
            RegenerateDocumentModelWhereRequired();
            RestoreDocumentModelLayoutInformation();
        }

        private bool ShouldDeleteUnknownDocumentContent(ISystemDiagramContent systemDiagramContent,
            ICollection<ISystemDiagramContent> contentsToDelete)
        {
            var systemModelContent = systemDiagramContent.SystemModelContent;

            // Deletion applies only to an unknown placeholder whose system model content is no
            // longer unknown, meaning the hardware has since been identified.
            var shouldDelete = systemDiagramContent is UnknownSystemHardware && !systemModelContent.IsUnknown() &&
                               ShouldDeleteContent(systemDiagramContent, contentsToDelete);

            if (shouldDelete)
            {
                contentsToDelete.Add(systemDiagramContent);
            }

            return shouldDelete;
        }

        private void MarkUnknownContentNeedingDocumentContent(ISystemModelContent systemModelContent)
        {
            if (systemModelContent.IsUnknown())
            {
                Facade.SetValue(systemModelContent, SystemDiagramSymbols.ShouldGenerateUnknownDocumentContent, true);
            }
        }

        private static bool ShouldDeleteContent(ISystemDocumentContent systemDiagramContent, IEnumerable<ISystemDocumentContent> contentsToDelete)
        {
            // Hardware group diagrams are never deleted by this pass, even when nothing in the
            // system model backs them.
            return ((!(systemDiagramContent is SystemHardwareGroupDiagram)) &&
                    !IsAncestorMarkedForDeletion(systemDiagramContent, contentsToDelete));
        }

        private static bool IsAncestorMarkedForDeletion(ISystemDocumentContent systemDiagramContent, IEnumerable<ISystemDocumentContent> contentsToDelete)
        {
            // Deletion is treated as covering the whole subtree, so any marked ancestor makes a
            // separate delete of its descendant unnecessary.
            return contentsToDelete.Cast<Element>().Intersect(((Element)systemDiagramContent).GetAncestors()).Any();
        }

        private void DeleteDocumentContentsAndCleanRootDiagram(ICollection<ISystemDiagramContent> contentsToDelete)
        {
            // The top level hardware parents should be cleaned.  Get all the hardware of the highest level parent so the layout can be
            // regenerated after the deleting, which will eliminate the blank area.
            var hardwareList =
                contentsToDelete.Select(SystemHardwareUtilities.FindRootLevelHardware).WhereNotNull().Distinct().ToList();
            DeleteDocumentContents(contentsToDelete);
            // Relayout runs on the top-level hardware so the gaps left by removed children are
            // closed up.
            RelayoutContents(hardwareList);
        }

        private void DeleteDocumentContents(IEnumerable<ISystemDocumentContent> contentsToDelete)
        {
            foreach (var content in contentsToDelete)
            {
                (((Element) content).Owner as ISystemDocumentContentContainer)?.RemoveSystemDocumentContent(content);
            }
        }

        private static void RelayoutContents(IEnumerable<ISystemDiagramContent> contentsToRelayout)
        {
            foreach (var diagramContent in contentsToRelayout)
            {
                diagramContent.LayoutManager.OnBoundsChanged();
            }
        }

        private bool DoesContentAlreadyExist(ISystemModelContent systemContent)
        {
            return SystemDocumentContentManager.TryGetSystemDocumentContent(systemContent, out _);
        }

        private static bool UpdateDocumentModelLayoutInformation(ISystemModelContent systemContent, IEnumerable<ISystemDocumentContent> documentModelContent)
        {
            bool updatedFromModelLayout = false;

            if (documentModelContent != null)
            {
                foreach (var systemDiagramContent in documentModelContent)
                {
                    // Only the position is taken from the saved bounds; width and height stay as
                    // they are in the document element.
                    if (systemContent.TryGetValue(LayoutSymbols.Bounds, out SMRect layoutBounds))
                    {
                        // Structure is tested before Node, so content that matches both types is
                        // handled by the first branch.
                        if (systemDiagramContent is Structure)
                        {
                            var systemDiagramNode = systemDiagramContent as Structure;
                            systemDiagramNode.Bounds = new SMRect(layoutBounds.Left, layoutBounds.Top,
                                systemDiagramNode.Bounds.Width, systemDiagramNode.Bounds.Height);
                            updatedFromModelLayout = true;
                        }
                        else if (systemDiagramContent is Node)
                        {
                            var systemDiagramNode = systemDiagramContent as Node;
                            systemDiagramNode.Bounds = new SMRect(layoutBounds.Left, layoutBounds.Top,
                                systemDiagramNode.Bounds.Width, systemDiagramNode.Bounds.Height);
                            updatedFromModelLayout = true;
                        }
                        else if (systemDiagramContent is Diagram)
                        {
                            var systemDiagramDiagram = systemDiagramContent as Diagram;
                            systemDiagramDiagram.Bounds = new SMRect(layoutBounds.Left, layoutBounds.Top,
                                systemDiagramDiagram.Bounds.Width, systemDiagramDiagram.Bounds.Height);
                            updatedFromModelLayout = true;
                        }
                        else if (systemDiagramContent is DiagramDecoration)
                        {
                            var systemDiagramDiagram = systemDiagramContent as DiagramDecoration;
                            systemDiagramDiagram.Bounds = new SMRect(layoutBounds.Left, layoutBounds.Top,
                                systemDiagramDiagram.Bounds.Width, systemDiagramDiagram.Bounds.Height);
                            updatedFromModelLayout = true;
                        }
                        else if (systemDiagramContent is BorderNode)
                        {
                            var systemDiagramDiagram = systemDiagramContent as BorderNode;
                            systemDiagramDiagram.Bounds = new SMRect(layoutBounds.Left, layoutBounds.Top,
                                systemDiagramDiagram.Bounds.Width, systemDiagramDiagram.Bounds.Height);
                            updatedFromModelLayout = true;
                        }
                    }
                }
            }

            return updatedFromModelLayout;
        }

        private void RemoveAllSystemDocumentContent()
        {
            var root = _systemDiagramDefinition.RootDiagram;
            // The first component is removed on each loop pass instead of iterating the
            // collection, because removal changes the collection.
            while (root.Components.Any())
            {
                var component = root.Components.First();
                SaveLayoutBounds(component as ISystemDiagramContent);
                MarkUnknownContentsNeedingDocumentContents(component);
                root.RemoveSystemDocumentContent(component);
            }
            ((SystemDesignerContentManager)SystemDocumentContentManager).ClearAllMappings();
        }

        private void SaveLayoutBounds(ISystemDiagramContent systemDiagramContent)
        {
            // Existing saved bounds are never overwritten, so the first recorded position wins,
            // and only rooted nodes are saved.
            if (systemDiagramContent is Node && systemDiagramContent.SystemModelContent.IsRooted() &&
                !systemDiagramContent.SystemModelContent.TryGetValue(LayoutSymbols.Bounds, out SMRect layoutBounds))
            {
                layoutBounds = ((Node) systemDiagramContent).Bounds;
                Facade.SetValue(systemDiagramContent.SystemModelContent, LayoutSymbols.Bounds, layoutBounds);
            }
        }

        private void MarkUnknownContentsNeedingDocumentContents(Element documentContent)
        {
            foreach (var content in documentContent.GetSelfAndDescendantsBreadthFirst().OfType<ISystemDiagramContent>())
            {
                {
                    if (content.SystemModelContent != null)
                        MarkUnknownContentNeedingDocumentContent(content.SystemModelContent);
                }
            }
        }

        private void CreateNewSystemDocumentContentIfNoneExists(ISystemModelContent systemContent)
        {
            IEnumerable<ISystemDocumentContent> documentContents = null;

            // Existing content is reused rather than recreated, which keeps the
            // one-document-content-per-system-element rule intact.
            if (!DoesContentAlreadyExist(systemContent))
            {
                // Create document content as needed if document content does not exist
                documentContents = SystemDocumentContentManager.CreateAndAddSystemDocumentContent(systemContent);
            }
            else
            {
                // If content exists, get it so its custom content can be updated
                SystemDocumentContentManager.TryGetSystemDocumentContent(systemContent, out documentContents);
            }

            // Update the custom content after the new document content is established
            if (documentContents != null)
            {
                foreach (var documentContent in documentContents)
                {
                    // Custom content is regenerated for both new and existing document content, so
                    // updated system data reaches elements that already exist.
                    DocumentModelUtilities.RegenerateCustomContent(documentContent);
                }
            }
        }

        private void RegenerateSystemDocumentContent(IProcess process)
        {
            // The process is created before its subprocesses and channels, so parents exist before
            // their children are added under them.
            CreateNewSystemDocumentContentIfNoneExists(process);
            foreach (var subprocess in process.Subprocesses)
            {
                RegenerateSystemDocumentContent(subprocess);
            }

            foreach (var systemChannel in process.Channels)
            {
                CreateNewSystemDocumentContentIfNoneExists(systemChannel);
            }
        }

        private void RegenerateDocumentModel()
        {
            RegenerateDocumentModelWhereRequired();
            // Layout runs after all process content exists, and root channels are created last, in
            // line with the order in the class summary.
            UpdateLayout();
            CreateRootChannels();
        }

        private bool RestoreDocumentModelLayoutInformation()
        {
            bool updatedFromModelLayout = false;

            // There should only be SystemHardware entries when you are adding hardware to a blank system
            foreach (var documentContent in Facade.RootTree.RootProcesses())
            {
                IEnumerable<ISystemDocumentContent> documentModelContent;
                // A false return leaves documentModelContent null, and
                // UpdateDocumentModelLayoutInformation treats null as having no content to update.
                SystemDocumentContentManager.TryGetSystemDocumentContent(documentContent, out documentModelContent);
                if (UpdateDocumentModelLayoutInformation(documentContent, documentModelContent))
                {
                    updatedFromModelLayout = true;
                }
            }

            return updatedFromModelLayout;
        }

        private void UpdateLayout()
        {
            // When no saved bounds were applied and root processes exist, the full format options
            // are set so the new diagram gets an initial layout.
            var haveLayoutBeenSaved = RestoreDocumentModelLayoutInformation();
            // Set the format flag if the diagram is being added to an empty system
            if (!haveLayoutBeenSaved && Facade.RootTree.RootProcesses().Any())
            {
                _systemDiagramDefinition.DocumentFormatOptions |= SystemDiagramInitializeFormatOptions.All;
            }
        }

        private void CreateRootChannels()
        {
            // Create any channels with no ports at the end       
            foreach (var systemChannel in Facade.RootTree.Roots.OfType<IChannel>())
            {
                CreateNewSystemDocumentContentIfNoneExists(systemChannel);
            }
        }

        private void RegenerateDocumentModelWhereRequired()
        {
            // There should only be SystemHardware entries when you are adding hardware to a blank system
            foreach (var documentContent in Facade.RootTree.RootProcesses())
            {
                RegenerateSystemDocumentContent(documentContent);
            }
        }
    }
}
