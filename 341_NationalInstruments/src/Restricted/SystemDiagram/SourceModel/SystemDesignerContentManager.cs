using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Restricted.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Represents a class to manage creation and deletion of <see cref="ISystemDocumentContent"/>.
    /// </summary>
    internal class SystemDesignerContentManager : ISystemDocumentContentManager
    {
        /// <summary>
        /// One model item can map to several diagram items, and a map from an unmapped key yields
        /// no entries rather than an empty set.
        /// </summary>
        private readonly TransactedOneToManyDictionary<Content, Content> _modelMap;
        private readonly ISystemDiagramContentContainer _rootContainer;
        private readonly IMoveSystemDesignerProperties _propertyCopier;
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemDesignerContentManager"/> class.
        /// </summary>
        public SystemDesignerContentManager(TransactedOneToManyDictionary<Content, Content> systemDiagramMapping, ISystemDiagramContentContainer rootContainer, IMoveSystemDesignerProperties copier)
        {
            _modelMap = systemDiagramMapping;
            _rootContainer = rootContainer;
            _propertyCopier = copier;
        }

        /// <summary>
        /// Remove a process mapping and all mappings under it.
        /// </summary>
        public void RemoveProcessMapping(ISystemModelContent content)
        {
            // Removes every diagram item mapped to this model item in one call; descendants are
            // not touched here, so callers walk the subtree themselves.
            _modelMap.Remove((Content)content);
        }

        /// <summary>
        /// Removes a specific mapping between a process and a particular system diagram content.
        /// </summary>
        public void RemoveMapping(ISystemModelContent systemModelContent, ISystemDocumentContent systemDocumentContent)
        {
            _modelMap.Remove((Content)systemModelContent, (Content)systemDocumentContent);
        }

        private ISystemDiagramContentContainer GetFirstSystemDiagramContainer(ISystemModelContent content)
        {
            // A null model parent means top-level content, which always belongs to the root
            // container.
            if (content == null)
            {
                return _rootContainer;
            }

            return this.FindFirstDiagramContentContainer(content);
        }

        /// <summary>
        /// Adds the given <see cref="ISystemDocumentContent"/> to the first
        /// applicable <see cref="ISystemDiagramContentContainer"/> that wasn't its source.
        /// </summary>
        private void AddSystemDocumentContent(ISystemDocumentContent content)
        {
            // The container is chosen from the model parent, not from the diagram item, so the
            // model tree must already be hooked up before this call.
            var diagramContainer = GetFirstSystemDiagramContainer(content.SystemModelContent.Parent);
            if (diagramContainer != null)
            {
                diagramContainer.AddSystemDocumentContent(content);
            }
            else
            {
                // Silently dropping the item would leave a mapping with no visible element, so
                // failure is raised instead.
                throw new InvalidOperationException("Failed to find appropriate container for ISystemDiagramContent.");
            }
        }

        /// <summary>
        /// True when no diagram ancestor of this element stands for the given model item, meaning
        /// the element would survive removal of that item's root and must be removed on its own.
        /// </summary>
        private static bool IsSystemDiagramContentNotUnder(ISystemDiagramContent systemDiagramContent, ISystemModelContent systemModelContent)
        {
            var systemDiagramElement = systemDiagramContent as Element;
            if (systemDiagramElement != null)
            {
                return
                    !systemDiagramElement
                        .GetAncestors()
                        .OfType<ISystemDiagramContent>()
                        .Select(ancestor => ancestor.SystemModelContent)
                        .Contains(systemModelContent);
            }

            // Content that is not an Element cannot be checked, so it is treated as lying under
            // the root and not removed separately.
            return false;
        }

        private Tuple<ISystemModelContent, IEnumerable<ISystemDiagramContent>> GetSystemDiagramContentTuple(ISystemModelContent systemModelContent)
        {
            // get system diagram content on the process's diagram (if it exists)
            IEnumerable<ISystemDocumentContent> systemDocumentContent;
            if (TryGetSystemDocumentContent(systemModelContent, out systemDocumentContent))
            {
                // Non-diagram entries in the map become null here; callers must tolerate null
                // items in the sequence.
                return Tuple.Create(systemModelContent, systemDocumentContent.Select(x => x as ISystemDiagramContent));
            }
            // Unmapped model items still get a tuple with an empty sequence so the root of a
            // removal is always visited.
            return Tuple.Create(systemModelContent, Enumerable.Empty<ISystemDiagramContent>());
        }

        private IEnumerable<Tuple<ISystemModelContent, IEnumerable<ISystemDiagramContent>>> GetSystemDiagramContentForSelfAndDescendants(ISystemModelContent content)
        {
            return content.SelfAndDescendantContent.Select(GetSystemDiagramContentTuple);
        }

        private IEnumerable<Tuple<ISystemModelContent, IEnumerable<ISystemDiagramContent>>> GetAllContentToRemove(ISystemModelContent systemModelContent)
        {
            if (systemModelContent is IChannel)
            {
                //Channels share the same instance of the system diagram content for each channel end,
                //so there's not much point in removing them one at a time to find all ends.
                return Enumerable.Empty<Tuple<ISystemModelContent, IEnumerable<ISystemDiagramContent>>>();
            }

            // In reverse order since we should remove children before removing root.
            // Only include content that's either the root of the removal or has a system diagram content
            // under it will be removed.
            return GetSystemDiagramContentForSelfAndDescendants(systemModelContent)
                .Reverse()
                .Where(contentTuple =>
                    systemModelContent == contentTuple.Item1 || // root of operation
                    contentTuple.Item2.Any(systemDiagramContent => IsSystemDiagramContentNotUnder(systemDiagramContent, systemModelContent)));
        }

        /// <summary>
        /// Registers each created item and every nested diagram item under it, so a later removal
        /// of any mapped model item can find its diagram element.
        /// </summary>
        private void AddNewContentToMap(IEnumerable<ISystemDocumentContent> systemDiagramContent)
        {
            foreach (var systemDocumentContent in systemDiagramContent
                .SelectMany(x => (x as Element).GetSelfAndDescendantsBreadthFirst().OfType<ISystemDocumentContent>())
                .Where(x => x.SystemModelContent != null))
            {
                AddMapping(systemDocumentContent.SystemModelContent, systemDocumentContent);
            }
        }

        private IEnumerable<ISystemDocumentContent> DoCreateAndAddSystemDocumentContent(ISystemModelContent content)
        {
            IEnumerable<ISystemDocumentContent> addedContent = null;
            var channel = content as IChannel;
            if (channel != null)
            {
                // Channels become wires through a separate service and never go through the
                // hardware content path.
                return HandleNewChannel(channel);
            }

            var systemHardwareContentService = content.QueryService<ISystemHardwareContentService>().FirstOrDefault();
            var createdContent = systemHardwareContentService?.CreateContent(content);

            if (createdContent != null)
            {
                addedContent = HandleNewSystemDiagramContent(content, createdContent);
            }

            // Only non-hardware processes take this path; hardware nodes place themselves when
            // added.
            if (systemHardwareContentService == null && content is IProcess)
            {
                // If the process is not hardware then we need to tell the parent container that a new process was added.
                // This happens natively when we add a device (the node created for a device has the logic to determine where the device should go).
                // Currently used for RTSI connections.
                GetFirstSystemDiagramContainer(content.Parent)?.OnChildProcessAdded((IProcess)content);
            }

            return addedContent;
        }

        private IEnumerable<ISystemDocumentContent> HandleNewSystemDiagramContent(ISystemModelContent content, ISystemDocumentContent systemDiagramContent)
        {
            // A set, so the root item is not listed twice if it also appears among its own
            // components.
            var addedHardwareContent = new HashSet<ISystemDocumentContent>();
            addedHardwareContent.Add(systemDiagramContent);
            foreach (var childContent in ((Element)systemDiagramContent).Components.OfType<ISystemDocumentContent>())
            {
                // Only components that stand for the same model item are returned; components for
                // children are created and mapped through their own calls.
                if (childContent.SystemModelContent == content)
                {
                    addedHardwareContent.Add(childContent);
                }
            }

            // Added to the diagram before tags are read so property copying below works on
            // attached content.
            AddSystemDocumentContent(systemDiagramContent);

            if (((Element)systemDiagramContent).TransactionManager?.ActiveCompositeTransaction != null)
            {
                var processSelectAfterCreation = ((Element)systemDiagramContent).TransactionManager.ActiveCompositeTransaction.GetFirstTag<ProcessSelectAfterCreationTag>();

                // A tag already holding added content belongs to an earlier creation in the same
                // transaction and is left alone, so only the first matching creation is recorded.
                if (processSelectAfterCreation != null && processSelectAfterCreation.AddedSystemDocumentContent == null)
                {
                    if (processSelectAfterCreation.ProcessToSelect == null || processSelectAfterCreation.ProcessToSelect == content)
                    {
                        if (processSelectAfterCreation.ProcessToSelect == null )
                        {
                            // We became a replacement operation after calling the ProcessDeploymentKey API, so set the process about to be
                            // selected to the added content.
                            processSelectAfterCreation.ProcessToSelect = content;
                        }

                        processSelectAfterCreation.AddedSystemDocumentContent = addedHardwareContent.ToArray();
                        if (processSelectAfterCreation.RemovedSystemDocumentContent != null)
                        {
                            // Bounds are carried over only for non-interactive operations; an
                            // interactive drop keeps the position the user chose.
                            bool transferBounds = !((ITagCollectionOwner)((Element)systemDiagramContent).TransactionManager.ActiveCompositeTransaction).HasTag(typeof(InteractiveOperationTag));
                            // if we are copying device + module we want to transfer the bounds of the original module
                            _propertyCopier.CopySystemDiagramProperties(addedHardwareContent.ToArray(), processSelectAfterCreation.RemovedSystemDocumentContent.ToArray(), transferBounds);
                        }
                    }
                }

                var processRenameAfterCreation = ((Element)systemDiagramContent).TransactionManager.ActiveCompositeTransaction.GetFirstTag<ProcessRenameAfterCreationTag>();
                // Same first-creation-wins rule as the selection tag above.
                if (processRenameAfterCreation != null && processRenameAfterCreation.AddedSystemDocumentContent == null)
                {
                    if (processRenameAfterCreation.ProcessToRename == null || processRenameAfterCreation.ProcessToRename == content)
                    {
                        if (processRenameAfterCreation.ProcessToRename == null)
                        {
                            // We became a replacement operation after calling the ProcessDeploymentKey API, so set the process about to be
                            // renamed to the added content.
                            processRenameAfterCreation.ProcessToRename = content;
                        }

                        processRenameAfterCreation.AddedSystemDocumentContent = addedHardwareContent.ToArray();
                    }
                }
            }

            return addedHardwareContent;
        }

        private IEnumerable<ISystemDiagramContent> HandleNewChannel(IChannel channel)
        {
            // Channels marked to suppress wires get no diagram item and return null, which callers
            // treat as nothing added.
            if (channel.CheckValueIsTrue(Symbols.SuppressWireCreation))
            {
                //This shouldn't happen with the standard system diagram, so we can return null.
                return null;
            }

            var systemDiagramWireService = channel.QueryService<ISystemDiagramWireService>().FirstOrDefault();
            // With no wire service registered the result is null and nothing is mapped.
            return systemDiagramWireService?.TryCreateWireContent(channel);
        }

        private void RemoveSystemDocumentContentRoot(ISystemModelContent systemModelContent, IEnumerable<ISystemDiagramContent> content, ISystemDiagramContentContainer container)
        {
            // content.Any() means the content has a system diagram content associated with it
            // otherwise the content was invalid (not supported) to be added to the system diagram
            if (content != null && content.Any())
            {
                // interactive move/copy or modular instrument to chassis move, store off the removed content in the tag for transferring properties
                if (((Element)content.First()).TransactionManager.ActiveCompositeTransaction != null)
                {
                    // Selects only the tag whose removed process is this one, so several
                    // replacements in one transaction do not cross-copy positions.
                    var processSelectAfterCreation = ((Element)content.First()).TransactionManager.ActiveCompositeTransaction.GetTag<ProcessSelectAfterCreationTag>().FirstOrDefault(tag => tag.RemovedProcess == systemModelContent);

                    if (processSelectAfterCreation != null)
                    {
                        processSelectAfterCreation.RemovedSystemDocumentContent = content.ToArray();
                        if (processSelectAfterCreation.AddedSystemDocumentContent != null)
                        {
                            // Covers the order where creation ran before removal; bounds are
                            // always transferred on this side.
                            _propertyCopier.CopySystemDiagramProperties(processSelectAfterCreation.AddedSystemDocumentContent.ToArray(), content.ToArray(), true);
                        }
                    }
                }

                foreach (var systemDiagramContent in content)
                {
                    container.RemoveSystemDocumentContent(systemDiagramContent);
                }
            }
            else
            {
                // With no mapped items, the container is asked to drop whatever it holds for the
                // model item directly.
                container.RemoveSystemModelContent(systemModelContent);
            }

            if (container is Node)
            {
                // We may have removed something from a hierarchy node, so we need to invalidate it's size.
                ((Node)container).EnsureView(EnsureViewHints.Size);
            }
        }

        private static void NavigateToEnsureVisible(ISystemDocumentContent movingContent)
        {
            movingContent.EnsureVisible();
        }

        /// <summary>
        /// Tries to get any instances of <c>ISystemDocumentContent</c> for the given <c>ISystemModelContent</c>.
        /// </summary>
        /// <param name="content">The content to look up.</param>
        /// <param name="documentModelContents">All content that was mapping to this system diagram.</param>
        /// <returns>
        /// True, if any <c>IsystemDocumentContent</c> was found belonging to this <c>ISystemModelContent</c>.
        /// Otherwise, returns false.
        /// </returns>
        public bool TryGetSystemDocumentContent(ISystemModelContent content, out IEnumerable<ISystemDocumentContent> documentModelContents)
        {
            Content modelContent = (Content)content;
            documentModelContents = null;
            ISet<Content> matchingAmbConnections;
            // Returns true even if the mapped set holds no diagram items, since the check is on
            // the map entry, not the filtered result.
            if (_modelMap.TryGetValue(modelContent, out matchingAmbConnections))
            {
                documentModelContents = matchingAmbConnections.OfType<ISystemDiagramContent>();
            }

            return documentModelContents != null;
        }

        /// <summary>
        /// Creates the <see cref="ISystemDocumentContent"/> for the specified <see cref="ISystemModelContent"/>
        /// and registers with the <see cref="ISystemDiagramContentContainer"/> calling AddSystemDocumentContent.
        /// </summary>
        /// <param name="content">The type of <see cref="ISystemDocumentContent"/> to create.</param>
        /// <returns>
        /// A list of <see cref="ISystemDocumentContent"/> that were created and added to the system diagram.
        /// </returns>
        public IEnumerable<ISystemDocumentContent> CreateAndAddSystemDocumentContent(ISystemModelContent content)
        {
            // A visibility service may veto creation; null is returned and nothing is mapped.
            var visibilityService = content.QueryService<ISystemDocumentContentVisibilityService>().FirstOrDefault();
            if (visibilityService != null && !visibilityService.ShouldCreateAndAddSystemDocumentContent(content))
            {
                return null;
            }

            var envoy = content.GetAssociatedEnvoy();
            // Content under a repository manager definition is never drawn on this diagram.
            if (envoy != null && envoy.IsUnderRepositoryManagerDefinition())
            {
                return null;
            }

            var addedContent = DoCreateAndAddSystemDocumentContent(content);
            if (addedContent != null)
            {
                AddNewContentToMap(addedContent);
            }

            IProcess newParent = content as IProcess;
            if (newParent != null)
            {
                var operationKeysForContent = newParent.Ports;
                foreach (var operationKeyForContent in operationKeysForContent)
                {
                    //See if the IPort already exists. If not, we want to add it.
                    IEnumerable<ISystemDocumentContent> nestedContent;
                    // Ports are created only once, so re-adding a process does not duplicate
                    // existing port items.
                    if (!TryGetSystemDocumentContent(operationKeyForContent, out nestedContent))
                    {
                        // Recursion here also applies the visibility and repository checks to each
                        // port.
                        CreateAndAddSystemDocumentContent(operationKeyForContent);
                    }
                }
            }

            return addedContent;
        }

        /// <summary>
        ///     Removes the <see cref="ISystemDocumentContent"/> for the
        ///     given <see cref="ISystemModelContent"/>.
        /// </summary>
        /// <param name="content">The <see cref="ISystemModelContent"/> to remove.</param>
        /// <param name="oldParent">The content's old parent, which may not be hooked up anymore.</param>
        /// <remarks>
        /// This method uses the mapping to know exactly which system diagram content to remove.
        /// It also unhooks child processes and process keys from the model map.
        /// </remarks>
        public void RemoveSystemDocumentContent(ISystemModelContent content, IProcess oldParent)
        {
            foreach (var contentTuple in GetAllContentToRemove(content))
            {
                // Use the oldParent for the container.
                // Attach events may trigger delete actions, before the SystemModelContent.Parent has been set.
                IProcess parent = contentTuple.Item1 == content ? oldParent : contentTuple.Item1.Parent;
                var diagramContainer = GetFirstSystemDiagramContainer(parent);
                if (diagramContainer != null)
                {
                    RemoveSystemDocumentContentRoot(contentTuple.Item1, contentTuple.Item2, diagramContainer);
                }
            }

            // Mappings are dropped only after diagram items are removed, because the removal walk
            // reads the map to find them.
            foreach (var systemModelContent in content.SelfAndDescendantContent)
            {
                RemoveProcessMapping(systemModelContent);
            }
        }

        /// <summary>
        /// Moves the system diagram content to new system owner.
        /// </summary>
        /// <param name="content">The content to move.</param>
        /// <param name="oldOwner">The old owner, which is not necessarily hooked up to its original parent anymore.</param>
        /// <param name="newOwner">The new owner.</param>
        /// <remarks>
        /// This method should remove the system diagram content from its old parent,
        /// place it in its new parent, and ensure everything is navigated to.
        /// In support of the Node Finish tool, some duck typing between layers has been added to
        /// move some system diagram content where necessary.
        /// </remarks>
        public void MoveSystemDocumentContent(ISystemModelContent content, IProcess oldOwner, IProcess newOwner)
        {
            IEnumerable<ISystemDocumentContent> systemDocumentContents;
            if (TryGetSystemDocumentContent(content, out systemDocumentContents))
            {
                var oldContainer = GetFirstSystemDiagramContainer(oldOwner);
                var newContainer = GetFirstSystemDiagramContainer(newOwner);

                // Only the first mapped item is moved; any others for this model item stay where
                // they are.
                var movingContent = systemDocumentContents.First();

                // Assumes an active composite transaction; with none, this dereference throws.
                ProcessReparentTag processReparentTag =
                    ((Element)content).TransactionManager.ActiveCompositeTransaction.GetTag<ProcessReparentTag>()
                        .FirstOrDefault(tag => tag.SystemModelContent == content);

                // If we have a tag here, this is the copy/paste path since cut/paste doesn't have a tag.
                // Use the original content here so the original content's position gets copied to the pasted instance.
                if (processReparentTag != null)
                {
                    movingContent = processReparentTag.SystemDocumentContent;
                }

                if (newContainer != null)
                {
                    var processSelectAfterCreation = ((Element)content).TransactionManager.ActiveCompositeTransaction.GetTag<ProcessSelectAfterCreationTag>()
                                            .FirstOrDefault(tag => tag.ProcessToSelect != null && tag.RemovedProcess != null);

                    if (processSelectAfterCreation != null)
                    {
                        if (newOwner == null && oldContainer != null)
                        {
                            // moving device to where the chassis is (copy + paste/duplicate)
                            var viewElement = movingContent as IViewElement;
                            // Transforms the top-left from the old container's space into the new
                            // one's, keeping the on-screen place while the size is unchanged.
                            viewElement.Bounds = new SMRect(((IViewElement)oldContainer).TransformPoint(viewElement.Bounds.TopLeft(), (IViewElement)newContainer), new SMSize(viewElement.Width, viewElement.Height));
                        }
                    }

                    // If there are existing containers for any of the slots of this MMIO, that might be our new location if
                    // newOwner is null or chassis with empty slot too small for module
                    var newContentContainers = new List<ISystemDocumentContentContainer>(movingContent.FindContainersForAllSlotsOfMultiSlotModule(oldContainer));
                    // A single-slot item, or one with no slot containers found, falls back to the
                    // old container for notification.
                    if (newContentContainers.IsEmpty())
                    {
                        newContentContainers.Add((ISystemDocumentContentContainer)oldContainer);
                    }

                    // Added before notifications so containers see the item in its new place.
                    newContainer.AddSystemDocumentContent(movingContent);

                    // If we're actually moving, notify the ISystemDocumentContentContainer instances
                    if (oldContainer != null && oldContainer != newContainer && movingContent.SystemModelContent != null)
                    {
                        foreach (var contentContainer in newContentContainers)
                        {
                            contentContainer.OnSystemModelContentMoved(movingContent, contentContainer, newContainer);
                        }
                        newContainer.OnSystemModelContentMoved(movingContent, oldContainer, newContainer);
                    }

                    NavigateToEnsureVisible(movingContent);

                    var movedContentVisitor = movingContent as IUpdateSystemDiagramContentOnMove;
                    if (movedContentVisitor != null)
                    {
                        // this recursively visits to any composed content
                        foreach (var systemDiagramContent in GetSystemDiagramContentForSelfAndDescendants(movingContent.SystemModelContent).Skip(1).SelectMany(contentTuple => contentTuple.Item2))
                        {
                            movedContentVisitor.UpdateContentOnMove(oldContainer, newContainer, systemDiagramContent);
                        }
                    }
                }
                else
                {
                    throw new InvalidOperationException("Failed to find new system diagram container.");
                }
            }
        }

        /// <summary>
        /// Adds an association between the given content and the system diagram content.
        /// </summary>
        public void AddMapping(ISystemModelContent content, ISystemDocumentContent systemDocumentContent)
        {
            // A diagram item that is not Content is stored as a null value.
            _modelMap.Add((Content)content, systemDocumentContent as Content);
        }

        /// <summary>
        /// Clears all associations between elements and bindings.
        /// </summary>
        public void ClearAllMappings()
        {
            // Keys are copied first because removing while enumerating the live key collection
            // would fail.
            foreach (Content content in _modelMap.Keys.ToList())
            {
                _modelMap.Remove(content);
            }
        }
    }
}
