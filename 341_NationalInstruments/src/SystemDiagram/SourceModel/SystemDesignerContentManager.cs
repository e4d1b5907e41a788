/*
 * Keeps system diagram document content in step with system model content. It creates diagram
 * elements for model items, places them in containers, removes them and moves them between owners,
 * and records each model-to-document pairing in a transacted one-to-many map. Creation goes
 * through a hardware content service, or a wire service for channels, and then maps the new
 * element and every descendant that names a model item. Select and rename tags on the active
 * composite transaction let an add and a remove in the same transaction hand their content to each
 * other, so properties can be copied from removed content to added content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
namespace NationalInstruments.SystemDiagram.SourceModel
{
    internal sealed class SystemDesignerContentManager : ISystemDocumentContentManager
    {
        /// <summary>
        /// Key is a model item; its values are every document item that shows it. One model item
        /// may be shown by several document items.
        /// </summary>
        private readonly TransactedOneToManyDictionary<Content, Content> _modelMap;
        /// <summary>
        /// Fallback container, used for top-level model items and for hardware when stacked tree
        /// nodes are on.
        /// </summary>
        private readonly ISystemDocumentContentContainer _rootContainer;
        private readonly IMoveSystemDesignerProperties _propertyCopier;

        public SystemDesignerContentManager(TransactedOneToManyDictionary<Content, Content> systemDiagramMapping, ISystemDocumentContentContainer rootContainer, IMoveSystemDesignerProperties copier)
        {
            _modelMap = systemDiagramMapping;
            _rootContainer = rootContainer;
            _propertyCopier = copier;
        }

        /// <summary>
        /// When true, hardware content is placed directly in the root container instead of under
        /// its model parent's container.
        /// </summary>
        public bool UseStackedTreeNodes { get; set; }

        public void RemoveProcessMapping(ISystemModelContent content)
        {
            // Removes the key, which drops every document item mapped to this model item and not
            // just a single pairing.
            _modelMap.Remove((Content)content);
        }

        public void RemoveMapping(ISystemModelContent systemModelContent, ISystemDocumentContent systemDocumentContent)
        {
            _modelMap.Remove((Content)systemModelContent, (Content)systemDocumentContent);
        }

        /// <summary>
        /// The root container is chosen when stacked nodes are on and any given content is
        /// SystemHardware, or when the model item is null. Otherwise the lookup is delegated to
        /// DocumentModelUtilities. OfType skips null entries, so callers may pass an array that
        /// holds null.
        /// </summary>
        private ISystemDocumentContentContainer FindFirstDocumentContentContainer(ISystemModelContent systemModelContent, IEnumerable<ISystemDocumentContent> systemDocumentContents)
        {
            if (UseStackedTreeNodes && systemDocumentContents.OfType<SystemHardware>().Any())
            {
                return _rootContainer;
            }
            return systemModelContent != null ? DocumentModelUtilities.FindFirstDocumentContentContainer(this, systemModelContent) : _rootContainer;
        }

        private void AddSystemDocumentContent(ISystemDocumentContent content)
        {
            // The container is found from the model item's parent, so new content is placed where
            // that parent is shown; failing to find one throws instead of leaving the content
            // unplaced.
            var container = FindFirstDocumentContentContainer(content.SystemModelContent.Parent, new[] { content });
            if (container != null)
            {
                container.AddSystemDocumentContent(content);
            }
            else
            {
                throw new InvalidOperationException("Failed to find appropriate container for ISystemDiagramContent.");
            }
        }

        /// <summary>
        /// True when no diagram ancestor of the element shows the given model item, meaning the
        /// content sits outside that item's diagram tree. Content that is not an Element returns
        /// false.
        /// </summary>
        private bool IsSystemDiagramContentNotUnder(ISystemDiagramContent systemDiagramContent, ISystemModelContent systemModelContent)
        {
            var element = systemDiagramContent as Element;
            if (element != null)
            {
                var ancestors = element.GetAncestors().OfType<ISystemDiagramContent>();
                return !ancestors.Select(ancestor => ancestor.SystemModelContent).Contains(systemModelContent);
            }
            return false;
        }

        /// <summary>
        /// Unmapped items get an empty sequence, so every model item yields a tuple. The as cast
        /// turns mapped values that are not diagram content into null entries.
        /// </summary>
        private Tuple<ISystemModelContent, IEnumerable<ISystemDiagramContent>> GetSystemDiagramContentTuple(ISystemModelContent systemModelContent)
        {
            IEnumerable<ISystemDocumentContent> systemDocumentContent;
            if (TryGetSystemDocumentContent(systemModelContent, out systemDocumentContent))
            {
                return Tuple.Create(systemModelContent, systemDocumentContent.Select(x => x as ISystemDiagramContent));
            }
            return Tuple.Create(systemModelContent, Enumerable.Empty<ISystemDiagramContent>());
        }

        private IEnumerable<Tuple<ISystemModelContent, IEnumerable<ISystemDiagramContent>>> GetSystemDiagramContentForSelfAndDescendants(ISystemModelContent content)
        {
            return content.SelfAndDescendantContent.Select(GetSystemDiagramContentTuple);
        }

        /// <summary>
        /// Channels produce nothing to remove here; their wires are only unmapped later. Tuples are
        /// handled in the reverse of SelfAndDescendantContent order. The root item is always kept.
        /// A descendant is kept only if some of its diagram content lies outside the root's diagram
        /// tree, so descendants with no content, or whose content all lies under the root's
        /// content, are not removed one by one.
        /// </summary>
        private IEnumerable<Tuple<ISystemModelContent, IEnumerable<ISystemDiagramContent>>> GetAllContentToRemove(ISystemModelContent systemModelContent)
        {
            if (systemModelContent is IChannel)
            {
                return Enumerable.Empty<Tuple<ISystemModelContent, IEnumerable<ISystemDiagramContent>>>();
            }
            return GetSystemDiagramContentForSelfAndDescendants(systemModelContent).Reverse().Where(contentTuple => systemModelContent == contentTuple.Item1 || contentTuple.Item2.Any(systemDiagramContent => IsSystemDiagramContentNotUnder(systemDiagramContent, systemModelContent)));
        }

        private void AddNewContentToMap(IEnumerable<ISystemDocumentContent> systemDiagramContent)
        {
            // Walks each created element breadth-first and maps every document item that names a
            // model item, so nested child elements get their own entries besides the top element.
            foreach (var content in systemDiagramContent.SelectMany(x => ((Content)x).GetSelfAndDescendantsBreadthFirst().OfType<ISystemDocumentContent>()).Where(x => x.SystemModelContent != null))
            {
                AddMapping(content.SystemModelContent, content);
            }
        }

        /// <summary>
        /// Channels go to wire creation and skip the container step. For other content, a null
        /// result from the content service means nothing is added and null is returned.
        /// </summary>
        private IEnumerable<ISystemDocumentContent> DoCreateAndAddSystemDocumentContent(ISystemModelContent content)
        {
            IEnumerable<ISystemDocumentContent> returnValues = null;
            if (content is IChannel channel)
            {
                return HandleNewChannel(channel);
            }
            var contentService = content.GetSystemHardwareContentService();
            var systemDiagramContent = contentService.CreateContent(content);
            if (systemDiagramContent != null)
            {
                returnValues = HandleNewSystemDiagramContent(content, systemDiagramContent);
            }
            // A process with no dedicated hardware content service still tells its parent's
            // container that a child process was added. Here systemDiagramContent may be null, and
            // the container lookup ignores it.
            if (contentService == NullSystemHardwareContentService.Instance && content is IProcess)
            {
                var container = FindFirstDocumentContentContainer(content.Parent, new[] { systemDiagramContent });
                container?.OnChildProcessAdded((IProcess)content);
            }
            return returnValues;
        }

        private IEnumerable<ISystemDocumentContent> HandleNewSystemDiagramContent(ISystemModelContent content, ISystemDocumentContent systemDiagramContent)
        {
            // The result holds the created element plus its direct components that show the same
            // model item; the set keeps duplicates out.
            HashSet<ISystemDocumentContent> systemDiagramContentCollection = new HashSet<ISystemDocumentContent> { systemDiagramContent };
            foreach (var childNode in ((Element)systemDiagramContent).Components.OfType<ISystemDocumentContent>())
            {
                if (childNode.SystemModelContent == content)
                {
                    systemDiagramContentCollection.Add(childNode);
                }
            }
            AddSystemDocumentContent(systemDiagramContent);
            // Tags are only checked when the element's transaction manager has an active composite
            // transaction.
            if (((Element)systemDiagramContent).TransactionManager?.ActiveCompositeTransaction != null)
            {
                var selectTag = TagCollectionHelpers.GetFirstTag<ProcessSelectAfterCreationTag>(((Element)systemDiagramContent).TransactionManager.ActiveCompositeTransaction);
                if (selectTag != null)
                {
                    // The first new content claims an unfilled select tag if the tag names no
                    // process or names this one. A tag with no process is then bound to this one.
                    if (selectTag.AddedSystemDocumentContent == null)
                    {
                        if (selectTag.ProcessToSelect == null || selectTag.ProcessToSelect == content)
                        {
                            if (selectTag.ProcessToSelect == null)
                            {
                                selectTag.ProcessToSelect = content;
                            }
                            selectTag.AddedSystemDocumentContent = systemDiagramContentCollection.ToArray();
                            // If a removal earlier in the transaction already stored its content
                            // in the tag, its properties are copied onto the new content now.
                            // RemoveSystemDocumentContentRoot handles the case where the removal
                            // comes second, so the copy runs once in either order. Nominal
                            // renaming is allowed only when the transaction has no
                            // InteractiveOperationTag.
                            if (selectTag.RemovedSystemDocumentContent != null)
                            {
                                var allowNominalRenaming = !((Element)systemDiagramContent).TransactionManager.ActiveCompositeTransaction.HasTag(typeof(InteractiveOperationTag));
                                _propertyCopier.CopySystemDiagramProperties(systemDiagramContentCollection.ToArray(), selectTag.RemovedSystemDocumentContent.ToArray(), allowNominalRenaming);
                            }
                        }
                    }
                }
                // The rename tag is claimed on the same first-come terms as the select tag, but no
                // properties are copied.
                var renameTag = TagCollectionHelpers.GetFirstTag<ProcessRenameAfterCreationTag>(((Element)systemDiagramContent).TransactionManager.ActiveCompositeTransaction);
                if (renameTag != null)
                {
                    if (renameTag.AddedSystemDocumentContent == null)
                    {
                        if (renameTag.ProcessToRename == null || renameTag.ProcessToRename == content)
                        {
                            if (renameTag.ProcessToRename == null)
                            {
                                renameTag.ProcessToRename = content;
                            }
                            renameTag.AddedSystemDocumentContent = systemDiagramContentCollection.ToArray();
                        }
                    }
                }
            }
            return systemDiagramContentCollection;
        }

        /// <summary>
        /// Returns null when the channel sets SuppressWireCreation or no wire service is found;
        /// otherwise the first wire service decides what content, if any, to create.
        /// </summary>
        private IEnumerable<ISystemDiagramContent> HandleNewChannel(IChannel channel)
        {
            if (channel.CheckValueIsTrue(NationalInstruments.SystemModel.Symbols.SuppressWireCreation))
            {
                return null;
            }
            return channel.QueryService<ISystemDiagramWireService>().FirstOrDefault()?.TryCreateWireContent(channel);
        }

        /// <summary>
        /// Mapped content is stored in the select tag whose RemovedProcess is this model item,
        /// copied onto any content already added, and then removed piece by piece. With no mapped
        /// content, the container is asked to remove by model item instead. Node containers refresh
        /// their view in both cases.
        /// </summary>
        private void RemoveSystemDocumentContentRoot(ISystemModelContent systemModelContent, IEnumerable<ISystemDiagramContent> content, ISystemDocumentContentContainer container)
        {
            if (content != null && content.Any())
            {
                if (((Element)content.First()).TransactionManager.ActiveCompositeTransaction != null)
                {
                    var selectTag = ((Element)content.First()).TransactionManager.ActiveCompositeTransaction.GetTag<ProcessSelectAfterCreationTag>().FirstOrDefault(tag => tag.RemovedProcess == systemModelContent);
                    if (selectTag != null)
                    {
                        selectTag.RemovedSystemDocumentContent = content.ToArray();

                        if (selectTag.AddedSystemDocumentContent != null)
                        {
                            _propertyCopier.CopySystemDiagramProperties(selectTag.AddedSystemDocumentContent.ToArray(), content.ToArray(), !((Element)content.First()).TransactionManager.ActiveCompositeTransaction.HasTag(typeof(InteractiveOperationTag)));
                        }
                    }
                }
                foreach (ISystemDiagramContent childNode in content)
                {
                    container.RemoveSystemDocumentContent(childNode);
                }
            }
            else
            {
                container.RemoveSystemModelContent(systemModelContent);
            }
            if (container is Node node)
            {
                node.EnsureView();
            }
        }

        private static void NavigateToEnsureVisible(ISystemDocumentContent movingContent)
        {
            DocumentModelUtilities.EnsureVisible(movingContent);
        }

        /// <summary>
        /// Returns true whenever the key is mapped, even if none of its values are diagram content
        /// and the sequence is empty. The out sequence is a lazy filter over the map's values.
        /// </summary>
        public bool TryGetSystemDocumentContent(ISystemModelContent content, out IEnumerable<ISystemDocumentContent> documentModelContents)
        {
            var systemModelContent = (Content)content;
            documentModelContents = null;
            if (_modelMap.TryGetValue(systemModelContent, out var componentContentElements))
            {
                documentModelContents = componentContentElements.OfType<ISystemDiagramContent>();
            }
            return documentModelContents != null;
        }

        /// <summary>
        /// A visibility service that declines returns null before anything is created, so the
        /// process's ports are skipped as well.
        /// </summary>
        public IEnumerable<ISystemDocumentContent> CreateAndAddSystemDocumentContent(ISystemModelContent content)
        {
            var visibilityService = content.QueryService<ISystemDocumentContentVisibilityService>().FirstOrDefault();
            if (visibilityService != null && !visibilityService.ShouldCreateAndAddSystemDocumentContent(content))
            {
                return null;
            }
            var systemDiagramContentCollection = DoCreateAndAddSystemDocumentContent(content);
            if (systemDiagramContentCollection != null)
            {
                AddNewContentToMap(systemDiagramContentCollection);
            }
            // Each port not yet mapped is created through a recursive call; for example, a process
            // with two ports, one already mapped, makes one call. Port content is mapped but not
            // included in the returned collection.
            if (content is IProcess process)
            {
                foreach (var port in process.Ports)
                {
                    if (!TryGetSystemDocumentContent(port, out _))
                    {
                        CreateAndAddSystemDocumentContent(port);
                    }
                }
            }
            return systemDiagramContentCollection;
        }

        /// <summary>
        /// The root uses oldParent to locate its container, since its own Parent may already point
        /// elsewhere; descendants use their current Parent. Mappings are then dropped for the whole
        /// subtree, including items that were skipped above, such as channels.
        /// </summary>
        public void RemoveSystemDocumentContent(ISystemModelContent content, IProcess oldParent)
        {
            foreach (var revisedTuple in GetAllContentToRemove(content))
            {
                var systemModelContent = revisedTuple.Item1;
                var systemDiagramContents = revisedTuple.Item2;
                var parent = systemModelContent == content ? oldParent : systemModelContent.Parent;
                var container = FindFirstDocumentContentContainer(parent, systemDiagramContents);
                if (container != null)
                {
                    RemoveSystemDocumentContentRoot(systemModelContent, systemDiagramContents, container);
                }
            }
            
            foreach (var systemModelContent in content.SelfAndDescendantContent)
            {
                RemoveProcessMapping(systemModelContent);
            }
        }

        /// <summary>
        /// Does nothing when the item is unmapped. The active composite transaction is read without
        /// a null check, so this must run inside one. A ProcessReparentTag for this item chooses
        /// which document item moves; otherwise the first mapped item moves.
        /// </summary>
        public void MoveSystemDocumentContent(ISystemModelContent content, IProcess oldOwner, IProcess newOwner)
        {
            IEnumerable<ISystemDocumentContent> components;
            if (TryGetSystemDocumentContent(content, out components))
            {
                ISystemDocumentContentContainer oldContainer = FindFirstDocumentContentContainer(oldOwner, components);
                ISystemDocumentContentContainer newContainer = FindFirstDocumentContentContainer(newOwner, components);
                ISystemDocumentContent movingContent = components.First();
                var reparentTag = ((Element)content).TransactionManager.ActiveCompositeTransaction.GetTag<ProcessReparentTag>().FirstOrDefault(tag => tag.SystemModelContent == content);
                if (reparentTag != null)
                {
                    movingContent = reparentTag.SystemDocumentContent;
                }

                if (newContainer != null)
                {
                    var selectTag = ((Element)content).TransactionManager.ActiveCompositeTransaction.GetTag<ProcessSelectAfterCreationTag>().FirstOrDefault(tag => tag.ProcessToSelect != null && tag.RemovedProcess != null);
                    // When the move is to the top level during a select-and-replace (a tag names
                    // both a process to select and a removed process), the top-left corner is
                    // converted from old-container to new-container coordinates, so the element
                    // keeps its position on screen. The moving content must be an IViewElement
                    // here.
                    if (selectTag != null && newOwner == null && oldContainer != null)
                    {
                        var movingViewElement = movingContent as IViewElement;
                        movingViewElement.Bounds = new SMRect(((IViewElement)oldContainer).TransformPoint(movingViewElement.Bounds.TopLeft(),
                                              (IViewElement)newContainer), new SMSize(movingViewElement.Width, movingViewElement.Height));
                    }
                    // A multi-slot module notifies the container of each of its slots; other
                    // content notifies only the old container.
                    var containers = new List<ISystemDocumentContentContainer>(DocumentModelUtilities.FindContainersForAllSlotsOfMultiSlotModule(movingContent, oldContainer));
                    if (containers.IsEmpty())
                    {
                        containers.Add(oldContainer);
                    }

                    newContainer.AddSystemDocumentContent(movingContent);
                    // Move notifications go out only when the container really changes and the
                    // content names a model item. The new container is also told the old and new
                    // endpoints.
                    if (oldContainer != null && oldContainer != newContainer && movingContent.SystemModelContent != null)
                    {
                        foreach (var container in containers)
                        {
                            container.OnSystemModelContentMoved(movingContent, container, newContainer);
                        }
                        newContainer.OnSystemModelContentMoved(movingContent, oldContainer, newContainer);
                    }

                    NavigateToEnsureVisible(movingContent);
                }
                else
                {
                    throw new InvalidOperationException("Failed to find new system diagram container.");
                }
            }
        }

        /// <summary>
        /// The as cast passes null when the document item is not a Content.
        /// </summary>
        public void AddMapping(ISystemModelContent content, ISystemDocumentContent systemDocumentContent)
        {
            _modelMap.Add((Content)content, systemDocumentContent as Content);
        }

        public void ClearAllMappings()
        {
            // The keys are copied to a list first, because removing entries while enumerating the
            // live key collection would break the enumeration.
            foreach (var content in _modelMap.Keys.ToList())
            {
                _modelMap.Remove(content);
            }
        }
    }
}
