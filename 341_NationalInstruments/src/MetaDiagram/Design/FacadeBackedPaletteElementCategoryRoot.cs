using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>
    ///   Base implementation of the palette helpers that maintain an associated palette category for a <see cref="Definition"/> that is exposed by a <see cref="Facade"/>.
    /// </summary>
    /// <remarks>
    ///   Implementers need to override <see cref="PopulatePaletteAsync"/> to provide the palette content.
    /// </remarks>
    public abstract class FacadeBackedPaletteElementCategoryRoot : PaletteElementCategory, ISystemDocumentPaletteElement, IModelObserver, IFacadeBackedPaletteManager
    {
        private readonly WeakReference _associatedEnvoyForPaletteWeakReference;
        private readonly WeakReference _associatedSystemModelContentForPaletteWeakReference;
        private WeakReference _associatedRootDefinitionWeakReference;
        private int _registerCallCount;

        /// <summary>
        /// Populate the palette asynchronously with the correct palette items.
        /// </summary>
        protected abstract Task PopulatePaletteAsync();

        /// <summary>
        /// Gets the Envoy that is associated to this palette, or null if there isn't one.
        /// </summary>
        protected Envoy AssociatedEnvoyForPalette => _associatedEnvoyForPaletteWeakReference?.Target as Envoy;

        /// <summary>
        /// Gets the <see cref="ISystemModelContent" /> that is associated to this palette, or null if there isn't one.
        /// </summary>
        protected ISystemModelContent? AssociatedPaletteSystemModelContent => _associatedSystemModelContentForPaletteWeakReference?.Target as ISystemModelContent;

        /// <summary>
        /// Gets the <see cref="Definition"/> that is associated to this palette category, or null if there is not one.
        ///  </summary>
        /// <remarks>
        /// Because <see cref="_associatedRootDefinitionWeakReference"/> is a weak reference, this can be null
        /// once the definition is no longer referenced elsewhere, or if no definition was associated.
        /// </remarks>
        [SuppressMessage("Major Code Smell", "S3400:Methods should not return constants", Justification = "May return target value.")]
        protected Definition? AssociatedRootDefinition => _associatedRootDefinitionWeakReference?.Target as Definition;

        protected ITree? FindAssociatedRootTree()
        {
            var rootDefinition = AssociatedRootDefinition;
            return rootDefinition?.FindSystemModelFacade().RootTree;
        }

        /// <summary>
        /// <see cref="UniqueId"/> -> <see cref="PaletteElement"/> map. Element ids are guaranteed to be unique on a single palette element.
        /// Default value is null, and will be cleared once the palette has been invalid, or when metadata palette has taken on the management of palette elements.
        /// </summary>
        protected Dictionary<string, PaletteElement>? UniqueIdMap { get; private set; }

        // This class of palette extensions is designed such that only the palette element associated to its
        // envoy may reparent it, when the envoy's target is null. Such an operation will apply the reparent
        // operation of the envoy. This field indicates that such an operation has happened.
        protected bool EnvoyReparentedInTransaction { get; set; }

        // This boolean is set if the document is closed during a palette transaction
        // We don't know if we will be sent transaction notifications after the document closes, so this tells
        // the transaction notification to remove the model observers once it is done processing the transaction.
        protected bool UnregisterAfterTransactionComplete { get; set; }

        protected IList<Task> PaletteUpdateTasks { get; } = new List<Task>();

        /// <summary>
        /// Initializes the category that tracks additions and removals of elements on the palette.
        /// </summary>
        protected FacadeBackedPaletteElementCategoryRoot(Envoy? envoyForPalette, Definition? backingDefinition, PaletteKey paletteKey, string displayName, string? iconPath, string categoryId, double weight)
            : base(displayName, iconPath, categoryId, weight)
        {
            // A palette extension will go through this constructor even if there is no envoy for the palette - (i.e. in cases where the associated content has been removed from the
            // document). In these cases, we return early and don't initialize anything.
            if(envoyForPalette?.Target is null)
            {
                // The early return leaves the to-do lists, UniqueIdMap and every weak reference
                // unset, so members that read them must tolerate an uninitialized instance.
                return;
            }

            ElementsToAdd = new PaletteToDoList<AddPaletteElementOperation>();
            ElementsToRemove = new PaletteToDoList<string>();
            UniqueIdMap = new Dictionary<string, PaletteElement>();

            PaletteKey = paletteKey;
            _associatedEnvoyForPaletteWeakReference = new WeakReference(envoyForPalette);
            _associatedRootDefinitionWeakReference = new WeakReference(backingDefinition);

            // AssociatedRootDefinition is read back through the weak reference just created from
            // backingDefinition, so this line relies on a non-null definition being passed
            // whenever the envoy has a target.
            var documentFacade = AssociatedRootDefinition.FindSystemModelFacade();
            _associatedSystemModelContentForPaletteWeakReference = new WeakReference(documentFacade.GetAssociatedContent(envoyForPalette));

            // Order of events dictates that we would always need to unregister before the envoy is detached. This also lets us avoid unsubscribing twice
            // In rare cases we temporarily remove the document, i.e. a script node which is disabled is temporarily removed from the tree via transaction. By nature,
            // when this palette initializes on redo of that transaction, it may close the document, but expects the document to be opened back.
            // Reparenting is second case that this can occur.
            envoyForPalette.Host.GetSharedExportedValue<IDocumentManager>().PropertyChanged += HandleDocumentManagerPropertyChanged;
        }

        /// <inheritdoc cref="SystemDocumentPaletteExtension"/>
        public virtual async Task InitializeAsync()
        {
            InitializeBackingContent();
            RegisterObserversIfNeeded();

            await PopulatePaletteAsync();
        }

        protected virtual void InitializeBackingContent()
        {
        }

        /// <summary>
        /// Register observers if they are not already registered.
        /// </summary>
        private void RegisterObserversIfNeeded()
        {
            // Registration is reference counted, so the observers are attached only on the first
            // call and a repeated DocumentOpened does not subscribe twice.
            _registerCallCount++;

            // Only the transition from zero to one registers, so every RegisterObserversIfNeeded
            // must be balanced by exactly one UnregisterObserversIfNeeded.
            if (_registerCallCount == 1)
            {
                RegisterObserversCore();
            }
        }

        /// <summary>
        /// Register any modeling observers and handle additional registration logic.
        /// </summary>
        protected virtual void RegisterObserversCore()
        {
            // Monitor transactions so that we can finish palette updates once all model changes are complete
            // This also monitors changes to the envoy used for this interface since if it is reparented, we
            // need to repopulate the palette.
            var transactionManager = AssociatedRootDefinition?.TransactionManager;
            if (transactionManager != null)
            {
                transactionManager.TransactionStateChanged += HandleTransactionManagerStateChanged;
            }

            var envoy = AssociatedEnvoyForPalette;

            if (envoy != null)
            {
                envoy.AddObserver(this);
                envoy.SelfOrAncestorReparented += OnEnvoySelfOrAncestorReparented;
            }
        }

        /// <summary>
        /// Unregister observers if this was the last callback that remained.
        /// </summary>
        private void UnregisterObserversIfNeeded()
        {
            // If more unregisters arrive than registers, the count goes negative and the next
            // register reaches only zero, so observers would stay detached.
            _registerCallCount--;

            if (_registerCallCount == 0)
            {
                UnregisterObserversCore();
            }
        }

        /// <summary>
        /// Unregister any modeling observers and handle additional registration logic.
        /// </summary>
        protected virtual void UnregisterObserversCore()
        {
            var transactionManager = AssociatedRootDefinition?.TransactionManager;
            if (transactionManager != null)
            {
                transactionManager.TransactionStateChanged -= HandleTransactionManagerStateChanged;
            }

            var envoy = AssociatedEnvoyForPalette;

            if (envoy != null)
            {
                envoy.RemoveObserver(this);
                envoy.SelfOrAncestorReparented -= OnEnvoySelfOrAncestorReparented;
            }
        }

        /// <summary>
        /// This handler is attached in the constructor and is never detached in the code shown, so
        /// it keeps firing for the lifetime of the document manager.
        /// </summary>
        private void HandleDocumentManagerPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // ensure that this document being opened/closed happened for this palettes document
            if (e is OpenCloseDocumentPropertyChangedEventArgs openCloseDocumentPropertyChangedEventArgs
                && AssociatedEnvoyForPalette != openCloseDocumentPropertyChangedEventArgs.AssociatedEnvoy)
            {
                // Open and close notifications for other documents are ignored, while plain
                // property changes still fall through to the name switch below.
                return;
            }
            
            switch (e.PropertyName)
            {
                case "DocumentClosed":
                    // Observers are still needed to finish the current transaction, so
                    // unregistering is deferred until the transaction state handler runs.
                    if (IsTransactionInProgress())
                    {
                        UnregisterAfterTransactionComplete = true;
                    }
                    else
                    {
                        UnregisterObserversIfNeeded();
                    }

                    break;
                case "DocumentOpened":
                    RegisterObserversIfNeeded();
                    // Reopening can follow a period with no observers attached, so the palette is
                    // rebuilt instead of trusting deltas that may have been missed.
                    ClearAndRepopulatePalette();

                    break;
            }
        }

        /// <summary>
        /// A transaction counts as in progress when the manager would not have to force a new one,
        /// meaning one is already open.
        /// </summary>
        private bool IsTransactionInProgress() => AssociatedRootDefinition?.TransactionManager is { } transactionManager
                                                  && transactionManager.ShouldBeginTransaction() != BeginTransactionState.WillForceBeginTransaction;

        /// <summary>
        /// Not implemented.
        /// </summary>
        public virtual void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
        }

        /// <summary>
        /// Handle the add of an element to the model.
        /// </summary>
        public virtual void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            if (AssociatedRootDefinition is null)
            {
                return;
            }

            if (transactionItem.TargetElement is not ISystemModelContent contentToBeAdded)
            {
                return;
            }

            // The add is only started here; the task is awaited in FinalizePaletteOperationsAsync
            // before queued additions are applied.
            PaletteUpdateTasks.Add(AddContentToPaletteAsync(contentToBeAdded));
        }

        /// <summary>
        /// Handle the remove of an element from the model.
        /// </summary>
        public virtual void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            if (AssociatedRootDefinition is null || AssociatedEnvoyForPalette is null)
            {
                return;
            }

            if (transactionItem.TargetElement is not ISystemModelContent contentToBeRemoved)
            {
                return;
            }

            // Removal is only enlisted; elements leave the palette when the transaction finishes.
            RemoveContentFromPalette(contentToBeRemoved);
        }

        /// <summary>
        /// Unregister the element providing the palette
        /// </summary>
        public virtual bool ModelDetached(Element modelElement)
        {
            var cachedEnvoy = AssociatedEnvoyForPalette;
            if (cachedEnvoy != null && modelElement == cachedEnvoy)
            {
                // Only the reparent handler is detached here; the model observer and the
                // transaction subscription stay in place.
                cachedEnvoy.SelfOrAncestorReparented -= OnEnvoySelfOrAncestorReparented;
            }
            // Returning true on every detach, including for unrelated elements.
            return true;
        }

        /// <summary>
        /// Tracks when the Envoy has reparented. <see cref="EnvoyReparentedInTransaction"/>
        /// </summary>
        protected virtual void OnEnvoySelfOrAncestorReparented(object? sender, SelfOrAncestorReparentedEventArgs eventEventArgs)
        {
            // The repopulate is deferred to the transaction state handler so that it runs once,
            // after all model changes have been applied.
            EnvoyReparentedInTransaction = true;
        }

        #region IDiagramPaletteElement

        public void Initialize()
        {
        }

        public PaletteKey PaletteKey { get; set; }

        public string PaletteUniqueId => UniqueId;

        /// <summary>
        /// Useful to verify the palette has correct content if the envoy's target has been reparent, i.e.
        /// an expanded subprocess.
        /// </summary>
        public Envoy? EnvoyForPalette => AssociatedEnvoyForPalette;

        [SuppressMessage("Major Code Smell", "S1121:Assignments should not be made from within sub-expressions", Justification = "Validated that this is a false positive.")]
        public PaletteElementCategory? RootSystemModelFacadePaletteElementCategory => Palette == null ? this : (PaletteElementCategory?)Palette.GetPaletteElement(UniqueId);

        #endregion IDiagramPaletteElement

        #region IFacadeBackedPaletteExtensions

        /// <summary>
        /// Enlist an element to add to the palette. If using the <see cref="UniqueIdMap"/> version of the palette, take responsibility for element initialization.
        /// </summary>
        public void EnlistAddElement(PaletteElementCategory parent, PaletteElement elementToAdd)
        {
            // The metadata palette can do all of its own adding to the palette, and when cleared can honor all dependency requirements.
            if (Palette is null)
            {
                // With no palette yet, elements go straight into the category because there is no
                // transaction to batch against.
                parent.AddElement(elementToAdd);
                SystemDocumentPaletteUtilities.InitializeProcessBackedPaletteElement(elementToAdd);
            }
            else
            {
                // For the same UniqueId, the latest enlisted operation wins, so an element queued
                // twice is added only once with the newest parent.
                var alreadyEnlistedElement = ElementsToAdd.ToArray().FirstOrDefault(x => x.ElementToAdd.UniqueId == elementToAdd.UniqueId);
                if (alreadyEnlistedElement != null)
                {
                    ElementsToAdd.Remove(alreadyEnlistedElement);
                }

                ElementsToAdd.Add(new AddPaletteElementOperation(parent, elementToAdd));
            }
        }

        /// <summary>
        /// Enlist the <see cref="PaletteElement"/> for removal from the palette using the <see cref="PaletteElement.UniqueId"/> of the <see cref="PaletteElement"/>.
        /// </summary>
        public void EnlistRemoveElement(string uniqueId)
        {
            ElementsToRemove.AddIfUnique(uniqueId);
        }

        /// <summary>
        ///   Gets the <see cref="PaletteElementCategory"/> catalog category for the associated SCT content.
        /// </summary>
        public PaletteElementCategory? GetPaletteCategoryForProcess(ISystemModelContent contentToBeAdded)
        {
            if (contentToBeAdded.QueryService<SystemHardwareGroupService>().FirstOrDefault() is { } hardwareService)
            {
                // Hardware content is filed under its group category, creating the category and
                // any parent categories as needed.
                return AddOrGetCategoryByName(hardwareService.Group);
            }

            return null;
        }

        public async Task<IEnumerable<PaletteElement>> GetPaletteElementsAsync(ISystemModelContent content, string paletteName)
        {
            // The null-forgiving operator has no effect at run time, so a null content argument
            // fails here with an exception.
            var documentFacade = content!.FindSystemModelFacade();
            var associatedEnvoy = documentFacade.GetAssociatedEnvoy(content);
            if (associatedEnvoy == null)
            {
                // See IProvideProcessBackedPaletteContent.GetPaletteItemUniqueId for the case implementation
                // Handle IPort content types
                ISystemModelContent? parent = content as IProcess ?? (content as IPort)?.Process;
                associatedEnvoy = parent != null ? documentFacade.GetAssociatedEnvoy(parent) : null;
            }

            if (associatedEnvoy != null
                && !associatedEnvoy.IsDetachedOrDetaching())
            {
                var paletteContent = await ModifyPaletteContentHelpers.GetPaletteContentAsync(associatedEnvoy, content, paletteName, this);
                // Content may be removed while the lookup is awaited, so rootedness is checked
                // again after the await and any result is discarded if it is gone.
                if (content.IsRooted())
                {
                    return paletteContent;
                }
            }

            return Enumerable.Empty<PaletteElement>();
        }

        #endregion IFacadeBackedPaletteExtensions

        #region PaletteElementManipulation

        protected PaletteToDoList<string> ElementsToRemove { get; }

        protected PaletteToDoList<AddPaletteElementOperation> ElementsToAdd { get; }

        protected async Task FinalizePaletteOperationsAsync()
        {
            // Pending content lookups must complete first, because they are what fill
            // ElementsToAdd.
            await Task.WhenAll(PaletteUpdateTasks);

            // Remove first.
            if (Palette != null)
            {
                // Removing before adding lets an element that was removed and re-added in one
                // transaction, such as on undo then redo, end up present.
                foreach (var uniqueId in ElementsToRemove.ToArray())
                {
                    Palette.RemovePaletteElement(uniqueId);
                }

                ElementsToRemove.Clear();
            }

            // Then add.
            var elementsToAdd = ElementsToAdd.ToArray();
            foreach (var elementToAdd in elementsToAdd)
            {
                var elementToAddPartner = elementToAdd?.ElementToAdd;

                // Skipping ids that already exist keeps a repeated finalize from adding an element
                // twice.
                if (elementToAddPartner != null
                    && elementToAdd?.Parent != null
                    && Palette != null
                    && !SystemDocumentPaletteUtilities.DoesPaletteElementExist(RootSystemModelFacadePaletteElementCategory, elementToAddPartner.UniqueId))
                {
                    elementToAdd.Parent.AddElement(elementToAddPartner);
                    SystemDocumentPaletteUtilities.InitializeProcessBackedPaletteElement(elementToAdd.ElementToAdd);
                }
            }

            // The lists are cleared even when no palette is set, so queued additions are dropped
            // rather than carried into a later transaction.
            ElementsToAdd.Clear();
            PaletteUpdateTasks.Clear();
        }

        protected class AddPaletteElementOperation
        {
            public PaletteElementCategory Parent { get; set; }

            public PaletteElement ElementToAdd { get; set; }

            public AddPaletteElementOperation(PaletteElementCategory parent, PaletteElement elementToAdd)
            {
                Parent = parent;
                ElementToAdd = elementToAdd;
            }
        }

        /// <summary>
        /// Access is locked because the async lookups can enlist work from continuations while a
        /// finalize is reading the list.
        /// </summary>
        protected class PaletteToDoList<T>
        {
            private readonly List<T> _elements;

            public PaletteToDoList()
            {
                _elements = new List<T>();
            }

            public void Add(T element)
            {
                lock (_elements)
                {
                    _elements.Add(element);
                }
            }

            public void AddIfUnique(T element)
            {
                lock (_elements)
                {
                    if (!_elements.Contains(element))
                    {
                        _elements.Add(element);
                    }
                }
            }

            public void Remove(T element)
            {
                lock (_elements)
                {
                    _elements.Remove(element);
                }
            }

            public bool IsEmpty()
            {
                lock (_elements)
                {
                    return !_elements.Any();
                }
            }

            public T[] ToArray()
            {
                lock (_elements)
                {
                    return _elements.ToArray();
                }
            }

            public void Clear()
            {
                lock (_elements)
                {
                    _elements.Clear();
                }
            }
        }
        #endregion PaletteElementManipulation

        #region Resource Categories

        /// <summary>
        /// Creates or gets existing resource category given a hardware group.
        /// </summary>
        /// <param name="group">The group containing the name for the category</param>
        internal protected SystemDiagramResourcePaletteElementCategory? AddOrGetCategoryByName(SystemHardwareGroup group)
        {
            // The lookup order is the live root, then the parent category, then pending additions,
            // and only then a new category, so nested groups never get duplicate categories.
            var result = GetCategoryIfExists(group.UniqueId);

            if (result is not null)
            {
                return result;
            }

            var existingElement = GetParentCategory(group)?.Elements.FirstOrDefault(x => x.UniqueId == GetUniqueIdForResourceCategory(group.UniqueId));
            result = existingElement as SystemDiagramResourcePaletteElementCategory;

            if (result is not null)
            {
                return result;
            }

            result = GetAlreadyEnlistedCategory(group.UniqueId);

            if (result is not null)
            {
                return result;
            }

            result = CreateCategory(group);

            return result;
        }

        /// <summary>
        /// Returns category by name is it exists. Null if not.
        /// </summary>
        protected SystemDiagramResourcePaletteElementCategory? GetCategoryIfExists(string categoryName)
        {
            var uniqueId = GetUniqueIdForResourceCategory(categoryName);

            return RootSystemModelFacadePaletteElementCategory.Elements.FirstOrDefault(element => element.UniqueId == uniqueId) as SystemDiagramResourcePaletteElementCategory;
        }

        /// <summary>
        /// Returns category by name if it exists in the to add palette elements list. Null if it doesn't.
        /// </summary>
        protected SystemDiagramResourcePaletteElementCategory? GetAlreadyEnlistedCategory(string categoryName)
        {
            var uniqueId = GetUniqueIdForResourceCategory(categoryName);

            // Categories that are not yet added are found either as a queued element or as the
            // Parent of a queued operation.
            var enlisted = ElementsToAdd.ToArray();
            return enlisted.Select(x => x.ElementToAdd).Concat(enlisted.Select(x => x.Parent)).FirstOrDefault(element => element.UniqueId == uniqueId) as SystemDiagramResourcePaletteElementCategory;
        }

        private SystemDiagramResourcePaletteElementCategory CreateCategory(SystemHardwareGroup group)
        {
            string uniqueId = GetUniqueIdForResourceCategory(group.UniqueId);

            var newCategory = new SystemDiagramResourcePaletteElementCategory(
                group.Name,
                group.PaletteIconPath,
                string.Empty,
                uniqueId,
                group.Weight)
            {
                BackgroundImagePath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Categories/ProjectItemsCategoryDefaultBackground_40x40.xml",
                ElementId = ContextHelpHelper.CategoryHelpId(group.UniqueId)
            };
        
            // The parent is resolved recursively first, so an ancestor category is enlisted before
            // its child and appears earlier in ElementsToAdd.
            EnlistAddElement(GetParentCategory(group), newCategory);
            
            return newCategory;
        }

        private PaletteElementCategory GetParentCategory(SystemHardwareGroup group)
        {
            var result = RootSystemModelFacadePaletteElementCategory;

            if (group.ParentGroup != null)
            {
                // This recurses up through ParentGroup; a cycle in the group chain would never
                // end.
                result = AddOrGetCategoryByName(group.ParentGroup);
            }

            return result;
        }

        protected virtual string GetUniqueIdForResourceCategory(string categoryName)
        {
            return DiagramProjectItemsPaletteUniqueIdUtilities.GetUniqueIdForCategory(categoryName);
        }
        #endregion

        #region PaletteUpdates

        protected virtual void HandleTransactionManagerStateChanged(object? sender, TransactionEventArgs e)
        {
            // Need to finish up palette ops first (i.e. if interface was inserted).
            if (EnvoyReparentedInTransaction)
            {
                // The reparent is handled before the state switch so that the repopulate's queued
                // work is included in the finalize below.
                HandleEnvoySelfOrAncestorReparentedOnTransactionFinished();
                EnvoyReparentedInTransaction = false;
            }

            switch (e.TransactionInfo.State)
            {
                case TransactionState.Committed:
                case TransactionState.RolledBack:
                case TransactionState.RolledForward:
                    // If we don't get here, Undo/Redo can result in non-enabled ports still appearing in
                    // the palette.
                
                    AsyncHelpers.IgnoreAwait(FinalizePaletteOperationsAsync());
                    break;
            }

            // A close deferred during the transaction is completed only after finalize has been
            // started.
            if (UnregisterAfterTransactionComplete)
            {
                UnregisterObserversIfNeeded();
                UnregisterAfterTransactionComplete = false;
            }
        }

        protected virtual void HandleEnvoySelfOrAncestorReparentedOnTransactionFinished()
        {
            // Envoy may not have a target (i.e. it was an associated item), in that case we have no where
            // to add the new palette items. This case is generally only encountered accidentally, i.e. this
            // can happen when an associated item is copy referenced to another document.
            var envoy = AssociatedEnvoyForPalette;
            if (envoy?.Target == null
                || envoy.IsDetachedOrDetaching())
            {
                return;
            }

            // If a reparent means the envoy's target has been removed from the tree, we'll want to remove
            // all palette elements associated to this palette, since content related to this envoy's
            // target are no longer valid.
            if (((IQualifiedScopeService)envoy.Target).Envoy.IsNullTargetOrUnderNullTarget())
            {
                RootSystemModelFacadePaletteElementCategory.ClearElements();
                ElementsToAdd.Clear();
                ElementsToRemove.Clear();
                return;
            }

            InitializeBackingContent();
            Palette?.UpdateBindingKeywords(envoy.GetPaletteBindingKeywords());
            ClearAndRepopulatePalette();
        }

        protected virtual void ClearAndRepopulatePalette()
        {
            // Check to make sure palette is rooted which is also useful if async calls put this call behind
            // a close tool palette extension notification.
            if (RootSystemModelFacadePaletteElementCategory != null)
            {
                ClearPalette();
                // The task is not awaited, so finalize may run before the population has enlisted
                // everything; whatever population enlists late is applied on a later finalize.
                PopulatePaletteAsync();
                AsyncHelpers.IgnoreAwait(FinalizePaletteOperationsAsync());
            }
        }

        #endregion PaletteUpdates

        #region Add Palette helpers

        protected virtual void ClearPalette()
        {
            base.ClearElements();
        }

        protected async Task AddPaletteItemsRecursivelyAsync(ISystemModelContent? elementToBeAdded)
        {
            if (elementToBeAdded != null)
            {
                var subProcesses = CalculateSelfAndSubprocessesForPalette(elementToBeAdded);

                foreach (var eachElement in subProcesses)
                {
                    await AddContentToPaletteAsync(eachElement);
                }
            }
        }

        protected IEnumerable<ISystemModelContent> CalculateSelfAndSubprocessesForPalette(ISystemModelContent rootProcess)
        {
            var result = new List<ISystemModelContent>();
            var queue = new Queue<ISystemModelContent>();

            // The walk is breadth first, covering self, then subprocesses and ports level by
            // level; for example, a process P with subprocess S and port A yields P, S, A,
            // followed by S's ports.
            queue.Enqueue(rootProcess);

            while (queue.Any())
            {
                var item = queue.Dequeue();

                result.Add(item);

                var itemAsProcess = item as IProcess;

                if (itemAsProcess != null)
                {
                    foreach (var subprocess in itemAsProcess.Subprocesses)
                    {
                        queue.Enqueue(subprocess);
                    }

                    foreach (var port in itemAsProcess.Ports)
                    {
                        queue.Enqueue(port);
                    }
                }
            }

            return result;
        }

        protected virtual async Task AddElementToCategoryAsync(PaletteElementCategory paletteCategory, ISystemModelContent content)
        {
            if (AssociatedEnvoyForPalette == null || !content.IsRooted())
            {
                return;
            }

            if (content.CheckValueIsTrue(Symbols.Hidden))
            {
                return;
            }

            var port = content as IPort;
            if (port != null && port.Process.CheckValueIsTrue(Symbols.Hidden))
            {
                return;
            }

            var newPaletteElements = await GetPaletteElementsAsync(content, PaletteKey.BaseName);
            foreach (var paletteElement in newPaletteElements)
            {
                // getting the palette element ensures we don't process the same palette element twice
                if (GetPaletteElementInternal(paletteElement.UniqueId) == null)
                {
                    SystemDocumentPaletteUtilities.InitializeProcessBackedPaletteElement(paletteElement);
                    // Dictionary.Add throws on a duplicate key, so it relies on the check above;
                    // once the palette is set the map is null and this call is skipped.
                    UniqueIdMap?.Add(paletteElement.UniqueId, paletteElement);
                    EnlistAddElement(paletteCategory, paletteElement);
                }
            }
        }

        protected async Task AddContentToPaletteAsync(ISystemModelContent contentToBeAdded)
        {
            var paletteCategory = GetPaletteCategoryForProcess(contentToBeAdded);
            await AddElementToCategoryAsync(paletteCategory ?? RootSystemModelFacadePaletteElementCategory, contentToBeAdded);
        }

        protected void RemoveContentFromPalette(ISystemModelContent contentToBeRemoved)
        {
            var provide = contentToBeRemoved.QueryService<IProvideProcessBackedPaletteContent>().FirstOrDefault();
            if (provide is not null)
            {
                EnlistRemoveElement(provide.GetPaletteItemUniqueId(this, contentToBeRemoved));
            }
        }

        /// <summary>
        /// Retrieves palette element, where the retrieval source is controlled by whether the palette is set.
        /// </summary>
        protected virtual PaletteElement GetPaletteElementInternal(string uniqueId)
        {
            if (Palette is not null)
            {
                // Once the palette is set, the map is no longer used.
                UniqueIdMap = null;
                return Palette.GetPaletteElement(uniqueId);
            }

            // This dereferences the map without a null check, so it depends on the constructor
            // having created it.
            UniqueIdMap.TryGetValue(uniqueId, out var uniquePaletteElement);
            return uniquePaletteElement;
        }
        #endregion Add Palette helpers

        #region Utility

        protected void ReplaceAssociatedDefinition(Definition newDefinition)
        {
            _associatedRootDefinitionWeakReference = new WeakReference(newDefinition);
        }

        #endregion Utility
    }
}
