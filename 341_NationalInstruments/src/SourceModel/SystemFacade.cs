using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using CType = NationalInstruments.SystemModel.TargetKind;
using Log = NationalInstruments.Core.Log;
using Verifier = NationalInstruments.Verifier;
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Default <see cref="ISystemFacade"/> implementation.
    /// </summary>
    internal class SystemFacade : ISystemFacade, IPropertyValueSetter, ICatalogItemInstantiator, IHostContainer
    {
        /// <summary>
        /// Resolved on first use rather than in the constructor; the value may be null when no
        /// strategy is registered, and callers must allow for that.
        /// </summary>
        private readonly Lazy<FacadeBehaviorStrategy> _facadeBehaviorStrategy;
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemFacade"/> class.
        /// </summary>
        /// <param name="superimpositionContainer">The <see cref="ISuperimpositionContainer"/>.</param>
        /// <param name="curator">The <see cref="ICurator"/>.</param>
        public SystemFacade(ISuperimpositionContainer superimpositionContainer, ICurator curator)
        {
            SuperimpositionContainer = superimpositionContainer;
            Curator = curator;
            // Deferred so the service scope is queried only when removability is first asked, not
            // while the facade is being built.
            _facadeBehaviorStrategy = new Lazy<FacadeBehaviorStrategy>(GetRootSuperimpositionFacadeBehaviorStrategy);
            // Captured once; later changes to the container's superimposition are not seen by this
            // facade.
            RootSuperimposition = SuperimpositionContainer.Superimposition;
        }
        /// <summary>
        /// The <see cref="ISuperimpositionContainer"/>.
        /// </summary>
        protected ISuperimpositionContainer SuperimpositionContainer { get; }
        /// <summary>
        /// Gets the curator.
        /// </summary>
        public ICurator Curator { get; }
        /// <summary>
        /// Gets the tree that should be manipulated via this facade.
        /// </summary>
        public ITree RootTree
        {
            get { return RootSuperimposition.Superimposition; }
        }
        /// <summary>
        /// Gets the composition host for loading diagram add-ons.
        /// </summary>
        public ICompositionHost Host
        {
            get { return Curator.Host; }
        }
        /// <summary>
        /// Gets the catalog.
        /// </summary>
        public ICatalog Catalog
        {
            get { return Curator.Catalog; }
        }
        /// <summary>
        /// Gets the <see cref="SuperimpositionMapping"/> for the root of the tree.
        /// </summary>
        public SuperimpositionMapping RootSuperimposition { get; }
        /// <summary>
        /// Gets the <see cref="MappingManager"/>.
        /// </summary>
        protected MappingManager MappingManager
        {
            get { return SuperimpositionContainer.MappingManager; }
        }
        /// <summary>
        /// Creates a new <see cref="IProcess"/> for the catalog item; adds the process to the tree as a root.
        /// </summary>
        /// <param name="catalogItemName">The name of the catalog item for the content to instantiate.</param>
        /// <returns>An instance of the catalog item.</returns>
        public IProcess Instantiate(XName catalogItemName)
        {
            // Throws ArgumentException for an unknown name rather than returning null.
            return Instantiate(GetCatalogTree(catalogItemName));
        }
        /// <summary>
        /// Creates a new <see cref="IProcess"/> for the catalog item; adds the process to the tree.
        /// </summary>
        /// <param name="catalogItemName">The name of the catalog item for the content to instantiate.</param>
        /// <param name="parent">The parent for the new <see cref="IProcess"/>; can be a <see langword="null"/> reference.</param>
        /// <returns>An instance of the catalog item.</returns>
        public IProcess Instantiate(XName catalogItemName, IProcess parent)
        {
            return Instantiate(GetCatalogTree(catalogItemName), parent);
        }
        /// <summary>
        /// Turns a missing catalog item into an ArgumentException that carries the requested name,
        /// so callers never get a null tree.
        /// </summary>
        private ITree GetCatalogTree(XName catalogItemName)
        {
            var catalogItem = Catalog.GetItem(catalogItemName);
            if (catalogItem == null)
            {
                throw new ArgumentException($"Unable to find catalog item {catalogItemName}", nameof(catalogItemName));
            }
            return catalogItem;
        }
        /// <summary>
        /// Creates a new <see cref="IProcess"/> for each <see cref="ITree.Roots"/> element in the catalog item tree;
        /// adds the root process(es) to the tree as roots.
        /// </summary>
        /// <param name="catalogItem">The catalog item to instantiate.</param>
        /// <returns>The <see cref="IProcess"/> instance(s).</returns>
        public IProcess Instantiate(ITree catalogItem)
        {
            return InstantiateAsRootOrChild(catalogItem, null);
        }
        /// <summary>
        /// Creates a new <see cref="IProcess"/> for each top level <see cref="ITree.Roots"/> element in the catalog item tree;
        /// adds the root process(es) to the tree.
        /// </summary>
        /// <param name="catalogItem">The catalog item to instantiate.</param>
        /// <param name="parent">The parent for the new <see cref="IProcess"/>er; can be an <see langword="null"/> reference.</param>
        /// <returns>The <see cref="IProcess"/> instance(s).</returns>
        public IProcess Instantiate(ITree catalogItem, IProcess parent)
        {
            // This overload requires a parent; use the single-argument overload to create a root.
            Verifier.VerifyArgumentIsNotNull(parent, nameof(parent));
            return InstantiateAsRootOrChild(catalogItem, parent);
        }
        /// <summary>
        /// A null parent makes the new content a root. A catalog tree that has its own instantiate
        /// command takes over creation, and InstantiateCore is handed to it as the default path.
        /// </summary>
        private IProcess InstantiateAsRootOrChild(ITree catalogItem, IProcess parent)
        {
            Verifier.VerifyArgumentIsNotNull(catalogItem, nameof(catalogItem));
            var catalogTree = catalogItem as CatalogTree;
            if (catalogTree?.InstantiateCommand != null)
            {
                return catalogTree.InstantiateCommand.Instantiate(catalogTree, parent, InstantiateCore, this);
            }
            return InstantiateCore(catalogItem, parent);
        }
        /// <summary>
        /// PostInstantiate runs only when content was created, so a parent that refuses children
        /// produces null with no follow-up.
        /// </summary>
        private IProcess InstantiateCore(ITree catalogItem, IProcess parent)
        {
            var newContent = (IProcess)InstantiateItem(catalogItem, parent);
            if (newContent != null)
            {
                PostInstantiate(newContent, info: null);
            }
            return newContent;
        }
        /// <summary>
        /// Provides an extension point for derived classes to per form follow-up actions on a new system model content.
        /// </summary>
        /// <param name="newContent">The new content.</param>
        /// <param name="info">The <see cref="FileStreamInfo"/>; can be an <see langword="null"/> reference.</param>
        protected virtual void PostInstantiate(ISystemModelContent newContent, FileStreamInfo info)
        {
        }
        /// <summary>
        /// Creates a new <see cref="IProcess"/>; adds the new content to the current tree.
        /// </summary>
        /// <param name="catalogItem">The catalog item to be instantiated.</param>
        /// <param name="parent">
        /// The parent for the new <see cref="IProcess"/>; can be <see langword="null"/> if the parent is the root of the tree.
        /// </param>
        /// <returns>An instance of the catalog item.</returns>
        public virtual ISystemModelContent InstantiateItem(ITree catalogItem, IProcess parent)
        {
            // A null parent always proceeds as a root; a parent that cannot accept child processes
            // gives null instead of an exception.
            if (parent != null && !parent.CanAddChildProcess())
            {
                return null;
            }
            return MappingManager.InstantiateAndSuperimpose((Tree)catalogItem, (Process)parent, RootSuperimposition);
        }
        /// <summary>
        /// Copies the content and its roots to the tree and sets the <paramref name="parent"/> on all the roots that it creates.
        /// </summary>
        /// <param name="content">The <see cref="ISystemModelContent"/> to copy.</param>
        /// <param name="parent">The parent for the roots; can be an <see langword="null"/> reference.</param>
        /// <returns>The roots that are copies of the <paramref name="content"/></returns>
        public IEnumerable<ISystemModelContent> CopyContent(ISystemModelContent content, IProcess parent)
        {
            // Only processes and trees are accepted; when content is a tree, process stays null
            // and the whole subtree is copied.
            if (!(content is ITree || content is IProcess))
            {
                throw new ArgumentOutOfRangeException(nameof(content), "Must be IProcess or ITree.");
            }
            var process = content as IProcess;
            // The source tree's owner must be a SuperimpositionMapping; other owners make this
            // cast throw.
            var oldTree = (SuperimpositionMapping)((Tree)content.GetTree()).Owner;
            // Materialized so that the reparenting below does not change the sequence while it is
            // being enumerated.
            var allItems = RootSuperimposition.CopySubtreeFrom(oldTree, (Process)process).ToArray();
            foreach (var item in allItems)
            {
                // Every copied root is reparented, including null entries; only non-null items are
                // reported to OnReparent, with a null old parent.
                RootSuperimposition.Reparent(item, (Process)parent);
                if (item != null)
                {
                    OnReparent(item, null, parent); // Notify intents
                }
            }
            return allItems;
        }
        /// <summary>
        /// Copies the collection of contents and any mapped contents (Bundle/Labview/Diagram) in a block style operation
        /// </summary>
        /// <param name="contents">Contents to copy.</param>
        /// <param name="symbolCopySelector">A function that gets which symbols that should be copied (instead of the default copyable symbols) or null</param>
        /// <returns>A list of copies of the contents</returns>
        public virtual IEnumerable<ISystemModelContent> CopyContents(IEnumerable<ISystemModelContent> contents, Func<ISystemModelContent, ISet<DynamicPropertySymbol>> symbolCopySelector)
        {
            // An empty input gives an empty result, with no tree check.
            var rootContent = contents.FirstOrDefault();
            if (rootContent == null)
            {
                return Enumerable.Empty<ISystemModelContent>();
            }
            var tree = rootContent.GetTree();
            // All items must be processes, trees or channels from the tree of the first item,
            // because a single source mapping is used for the whole block copy.
            if (!contents.All(x => (x is ITree || x is IProcess || x is IChannel) && x.GetTree().Equals(tree)))
            {
                throw new ArgumentOutOfRangeException(nameof(contents), "Must be IProcess, ITree, or IChannel and come from the same tree.");
            }
            var sourceInstance = (SuperimpositionMapping)((Tree)tree).Owner;
            // The caller's function is wrapped only when given; null keeps the default set of
            // copyable symbols.
            var symbolCopySelective = symbolCopySelector != null
                ? new SymbolCopySelector(c => symbolCopySelector(c))
                : null;
            var allItems = RootSuperimposition.CopyMultipleSubtreesFrom(sourceInstance, contents.Cast<SystemModelContent>(), symbolCopySelective).ToList();
            foreach (var content in allItems)
            {
                // Each copy is added as a root, so the path cache is refreshed for every copy
                // before the list is returned.
                RootSuperimposition.UpdatePathCacheOnRootAdded(content);
            }
            return allItems;
        }
        /// <summary>
        /// Checks if the <paramref name="content"/> can be removed from the tree.
        /// </summary>
        /// <param name="content">The <see cref="ISystemModelContent"/> to remove.</param>
        /// <returns>
        /// <see langword="true"/> if the content can be removed from the tree,
        /// <see langword="false"/> otherwise.
        /// </returns>
        public bool CanRemoveContent(ISystemModelContent content)
        {
            // A strategy can only narrow removability: the structural check must pass first, and
            // the strategy is asked only if it does.
            if (_facadeBehaviorStrategy.Value != null)
            {
                // If a strategy exists for the current application, ask it to determine removeability
                return RemoveContent(content, remove: false)
                && _facadeBehaviorStrategy.Value.CanRemove(content);
            }
            return RemoveContent(content, remove: false);
        }
        /// <summary>
        /// If the <paramref name="content"/> is a root it is removed from the tree,
        /// otherwise it is removed from its parent.
        /// </summary>
        /// <param name="content">The <see cref="ISystemModelContent"/> to remove.</param>
        /// <returns><see langword="true"/> if the content was removed successfully, <see langword="false"/> otherwise.</returns>
        public virtual bool RemoveContent(ISystemModelContent content)
        {
            return RemoveContent(content, remove: true);
        }
        /// <summary>
        /// With remove false this is a pure query that returns the same answer the real removal
        /// would give; with remove true it changes the tree.
        /// </summary>
        private bool RemoveContent(ISystemModelContent content, bool remove)
        {
            var systemModelContent = content as SystemModelContent;
            if (systemModelContent == null)
            {
                // Queries answer false for content that is not SystemModelContent, while an actual
                // removal throws.
                if (!remove)
                {
                    return false;
                }
                // We can't especially handle deletion of anything other than System Model content.
                throw new NotImplementedException();
            }
            // The assertion fires only when removing; a query on content from another tree just
            // returns false below.
            Log.Assert(4262701472u, !remove || content.Tree == RootSuperimposition.Superimposition, "Facade assertion failure");
            // Can only remove content from the root superimposition.
            if (content.Tree != RootSuperimposition.Superimposition)
            {
                return false;
            }
            // The parent is captured before deletion so the lifetime hook still receives the old
            // parent.
            var parent = content.Parent;
            var contentSource = RootSuperimposition.ToSource(systemModelContent);
            if (contentSource == null)
            {
                // If the content has no source it's our responsibility to delete it.
                if (remove)
                {
                    systemModelContent.Delete();
                    CallLifetimeServiceOnReparent(content, parent, null);
                }
                return true;
            }
            else if (contentSource.Tree.Roots.HasExactly(1) && contentSource.Tree.Roots.Contains(contentSource))
            {
                var treeSource = (Tree)contentSource.Tree;
                // It's always valid to remove a root superimpose source, but only if it has a superimposition.
                Log.Assert(2203431207u, MappingManager.GetFromProduct<InstanceMapping>(treeSource) != null, "Facade assertion failure");
                if (remove)
                {
                    RemoveRootSuperimpositionSource(treeSource);
                    CallLifetimeServiceOnReparent(content, parent, null);
                }
                return true;
            }
            return false;
        }
        // Can be overridden by derived classes.
        protected virtual void CallLifetimeServiceOnReparent(ISystemModelContent content, IProcess oldParent, IProcess newParent)
        {
        }
        /// <summary>
        /// Product trees that still have mapped sources anywhere in their traversal are kept; only
        /// the ones left unreferenced are cleaned up.
        /// </summary>
        private void RemoveRootSuperimpositionSource(Tree sourceTree)
        {
            // Remove the root superimpose source.
            var productTrees = RootSuperimposition.RemoveSource(sourceTree)
                .Where(x => !x.Traverse(y => true, false).Any(RootSuperimposition.IsSourceMapped))
                .ToList();
            // Remove any extra sources mapped to the product in the current root superimposed tree.
            foreach (var tree in productTrees.Where(x => x != sourceTree))
            {
                RootSuperimposition.RemoveSource(tree);
            }
            // Remove any source mappings that are no longer used (i.e. prev. source maps to content).
            foreach (var tree in productTrees)
            {
                RemoveProductIfUnused(tree);
            }
        }
        /// <summary>
        /// Deletes the mapping that produced the tree only when nothing still uses the tree as a
        /// source, then walks up through that mapping's sources. Sources are copied out before
        /// Delete so the walk does not read a deleted mapping.
        /// </summary>
        private void RemoveProductIfUnused(Tree product)
        {
            if (!MappingManager.FindFromSource<Mapping>(product).Any())
            {
                var mapping = MappingManager.GetFromProduct<Mapping>(product);
                if (mapping != null)
                {
                    var sources = mapping.Sources.ToArray();
                    mapping.Delete();
                    foreach (var tree in sources)
                    {
                        RemoveProductIfUnused(tree);
                    }
                }
            }
        }
        /// <summary>
        /// Sets a value of a dynamic property on the specified <see cref="ISystemModelContent"/>.
        /// </summary>
        /// <typeparam name="T">The type of the property value on which the symbol is defined.</typeparam>
        /// <param name="content">The <see cref="ISystemModelContent"/> on which the value will be set.</param>
        /// <param name="symbol">The symbol for the property.</param>
        /// <param name="value">The value of the property.</param>
        /// <exception cref="InvalidOperationException">
        /// Cannot directly set a value on the symbol that might affect the alias name. Use an instance of <see cref="AliasNameSetter"/> instead.
        /// </exception>
        public void SetValue<T>(ISystemModelContent content, DynamicPropertySymbol<T> symbol, T value)
        {
            // Symbols tied to an envoy's alias name must go through AliasNameSetter so names stay
            // in sync.
            if (CanAffectAliasName(symbol, content))
            {
                throw new InvalidOperationException($"Cannot directly set a value on the symbol that might affect the alias name. Use an instance of {nameof(AliasNameSetter)} instead.");
            }
            SetValueIfNotEqual(content, symbol, value, symbol.EqualityComparer);
        }
        /// <summary>
        /// Sets a value of a dynamic property on the specified <see cref="ISystemModelContent"/>.
        /// </summary>
        /// <param name="content">The <see cref="ISystemModelContent"/> on which the value will be set.</param>
        /// <param name="symbol">The symbol for the property.</param>
        /// <param name="value">The value of the property.</param>
        public void SetValueUnsafe(ISystemModelContent content, DynamicPropertySymbol symbol, object value)
        {
            // Skips the alias-name guard that SetValue applies; only the sealed check and the
            // equality short-circuit still run.
            SetValueIfNotEqual(content, symbol, value, symbol.EqualityComparer);
        }
        private void SetValueIfNotEqual(ISystemModelContent content, DynamicPropertySymbol symbol, object value, IEqualityComparer compare)
        {
            if (symbol.IsSealed)
            {
                throw new InvalidOperationException("Tried to set a read-only dynamic property symbol.");
            }
            var instance = GetInstance(content);
            // Writing a value equal to the current local value is skipped. A value that is only
            // inherited from the catalog is still written, which makes it a local override.
            if (instance.TryGetLocalValueUnsafe<object>(symbol, out var localValue) && compare.Equals(localValue, value))
            {
                return;
            }
            SetValueUnsafeCore(content, symbol, value);
        }
        private static bool CanAffectAliasName(DynamicPropertySymbol symbol, ISystemModelContent content)
        {
            return symbol.SupportsAliasNameSynchronization() && content.GetAssociatedEnvoy() != null;
        }
        /// <summary>
        /// Sets a value of a dynamic property on the specified <see cref="ISystemModelContent"/>.
        /// </summary>
        /// <param name="content">The <see cref="ISystemModelContent"/> on which the value will be set.</param>
        /// <param name="symbol">The symbol for the property.</param>
        /// <param name="value">The value of the property.</param>
        /// <remarks>Implementers of this method should set the value without doing notifications (e.g. INPC).</remarks>
        protected virtual void SetValueUnsafeCore(ISystemModelContent content, DynamicPropertySymbol symbol, object value)
        {
            // Values are written on the first prototype, the instance, and not on the displayed
            // content itself.
            GetInstance(content).SetValueUnsafe(symbol, value);
        }
        /// <summary>
        /// Resets a dynamic property to the catalog value on the specified <see cref="ISystemModelContent"/>.
        /// </summary>
        /// <param name="content">The <see cref="ISystemModelContent"/> on which the value will be set.</param>
        /// <param name="symbol">The symbol for the property.</param>
        public void ResetToCatalogValue(ISystemModelContent content, DynamicPropertySymbol symbol)
        {
            if (symbol.IsSealed)
            {
                throw new InvalidOperationException("Tried to clear a read-only dynamic property symbol.");
            }
            ResetToCatalogValueCore(content, symbol);
        }
        /// <summary>
        /// Resets a dynamic property value to the catalog default on the specified <see cref="ISystemModelContent"/>.
        /// </summary>
        /// <param name="content">The <see cref="ISystemModelContent"/> on which the value will be set.</param>
        /// <param name="symbol">The symbol for the property.</param>
        /// <remarks>Implementers of this method should clear the value without doing notifications (e.g. INPC).</remarks>
        protected virtual void ResetToCatalogValueCore(ISystemModelContent content, DynamicPropertySymbol symbol)
        {
            GetInstance(content).ClearValue(symbol);
        }
        /// <summary>
        /// Returns true if a value has been set on the instantiated node for specified symbol
        /// </summary>
        public bool IsCatalogValueOverridden(ISystemModelContent content, DynamicPropertySymbol symbol)
        {
            return GetInstance(content).IsLocalValueSet(symbol);
        }
        /// <summary>
        /// Gets the catalog value of a dynamic property from the specified <see cref="ISystemModelContent"/> and returns true if the value was found.
        /// </summary>
        /// <typeparam name="T">The type of the property value on which the symbol is defined.</typeparam>
        /// <param name="content">The <see cref="ISystemModelContent"/> on which the value will be set.</param>
        /// <param name="symbol">The symbol for the property.</param>
        /// <param name="value">The value of the property.</param>
        /// <returns><see langword="true"/> if the value was found.</returns>
        public bool TryGetCatalogValue<T>(ISystemModelContent content, DynamicPropertySymbol<T> symbol, out T value)
        {
            value = default(T);
            // Walks the prototype chain from the content itself to the first link owned by a
            // catalog tree; when there is none, value stays default and false is returned.
            return GetCatalogContent(content)?.TryGetValue(symbol, out value) ?? false;
        }
        private SystemModelContent GetInstance(ISystemModelContent content)
        {
            // Content without any prototype is rejected here, so callers never receive null.
            var prototype = GetPrototype(content);
            if (prototype == null)
            {
                throw new ArgumentException("Content does not have an instance.");
            }
            return prototype;
        }
        private SystemModelContent GetCatalogContent(ISystemModelContent content)
        {
            return GetPrototypeChain(content).FirstOrDefault(x => x.Tree is ICatalogTree);
        }
        private SystemModelContent GetPrototype(ISystemModelContent content)
        {
            return ((SystemModelContent)content).Prototypes.FirstOrDefault();
        }
        private IEnumerable<SystemModelContent> GetPrototypeChain(ISystemModelContent content)
        {
            // The chain starts with the content itself, then follows each first prototype until
            // one has none.
            for (var prototype = (SystemModelContent)content; prototype != null; prototype = GetPrototype(prototype))
            {
                yield return prototype;
            }
        }
        /// <summary>
        /// Reparents <paramref name="child"/> to <paramref name="newParent"/> respecting isolation and content uniqueness.
        /// </summary>
        /// <param name="child">The child model content to be reparented to <paramref name="newParent"/>.</param>
        /// <param name="newParent">The desired parent model content for <paramref name="child"/>.
        /// If <paramref name="newParent"/> is <see langword="null"/> then the child is moved to the root process.</param>
        public virtual void Reparent(ISystemModelContent child, IProcess newParent)
        {
            // newParent is dereferenced directly, so a null parent throws here unless
            // CanAddChildProcess is an extension method that accepts null. When the parent refuses
            // children, the move is silently skipped.
            if (!newParent.CanAddChildProcess())
            {
                return;
            }
            // The old parent is read before the move so OnReparent can report both ends.
            var oldParent = child.Parent;
            RootSuperimposition.Reparent(child, (Process)newParent);
            OnReparent(child, oldParent, newParent);
        }
        /// <summary>
        /// Provides an extension point for derived classes to perform follow-up actions if a model content's parent changes.
        /// </summary>
        /// <param name="child">The model content who's parent has changed.</param>
        /// <param name="oldParent">The model content's old parent.</param>
        /// <param name="newParent">The model content's new parent.</param>
        protected internal virtual void OnReparent(ISystemModelContent child, IProcess oldParent, IProcess newParent)
        {
        }
        /// <summary>
        /// Instantiates a root (not inside any process) <see cref="IChannel"/> of the given <paramref name="catalogItemName"/> with the provided end points <paramref name="endpoints"/>.
        /// </summary>
        /// <param name="catalogItemName">The name of the catalog item for the content to instantiate.</param>
        /// <param name="endpoints">The <see cref="IPorts"/> to add as the endpoints of the channel.</param>
        /// <returns>The new <see cref="IChannel"/>.</returns>
        public IChannel CreateRootChannel(XName catalogItemName, IEnumerable<IPort> endpoints)
        {
            // The channel is created as a root (null parent), so the parent check in
            // InstantiateItem never applies.
            var instantiatedItem = (Channel)InstantiateItem(Catalog.GetItem(catalogItemName), null);
            foreach (var port in endpoints.Cast<Port>())
            {
                instantiatedItem.AddEndpoint(port);
            }
            return instantiatedItem;
        }
        /// <summary>
        /// Sets the value of the AliasName for the given content (except for code interface properties).
        /// This is an unsafe operation as it doesn't attempt to preserve naming uniquness or synchronize the envoy names.
        /// </summary>
        public virtual void SetAliasNameUnsafe(ISystemModelContent content, string newName)
        {
            // Goes through SetValue, so it still throws when AliasName is tied to an envoy name.
            SetValue(content, Symbols.AliasName, newName);
        }
        /// <summary>
        /// Returns a symbol that can be used to synchronize the alias name of a content with the value of the symbol.
        /// </summary>
        protected virtual bool TryGetAliasNameSynchronizationSymbol(ISystemModelContent content, out DynamicPropertySymbol<string> symbol)
        {
            symbol = null;
            return false;
        }
        /// <summary>
        /// Creates a <see cref="CompositeAction"/> that replaces a process with another process while preserving the properties and sub-content that can be copied to the new process.
        /// </summary>
        /// <param name="originalProcess">
        /// The original <see cref="IProcess"/>.
        /// </param>
        /// <param name="catalogItem">
        /// The catalog item used to create the new process.
        /// </param>
        /// <returns>
        /// A <see cref="CompositeAction"/> that replaces the original process with the new process and returns an
        /// <see cref="IProcess"/> upon successful execution. Otherwise, it will return <c>null</c>.
        /// </returns>
        public virtual CompositeAction<IProcess> CreateCompositeActionToReplaceProcessWithCatalogItem(IProcess originalProcess, XName catalogItem)
        {
            // Returns null up front when the original cannot be removed, so the swap never starts
            // and leaves both processes in place.
            if (!CanRemoveContent(originalProcess))
            {
                return null;
            }
            return new ReplaceProcessWithCatalogItemCompositeAction(originalProcess, catalogItem, this);
        }
        private FacadeBehaviorStrategy GetRootSuperimpositionFacadeBehaviorStrategy()
        {
            return SuperimpositionContainer.Definition?.ServiceScope?.QueryInheritedService<FacadeBehaviorStrategy>().FirstOrDefault();
        }
        /// <summary>
        /// Swaps a process for a new catalog instance in ordered steps: create, copy, move isolated
        /// sub-processes, remove the original, put the new process where the original was, then
        /// restore names.
        /// </summary>
        private sealed class ReplaceProcessWithCatalogItemCompositeAction : CompositeAction<IProcess>
        {
            private readonly SystemFacade _facade;
            private readonly IProcess _originalProcess;
            private readonly XName _catalogItem;
            private IProcess _parent;
            private IProcess _newProcess;
            private readonly ModelSwapCustomizationService _customizationService;
            private object _memento;
            private readonly Dictionary<ISystemModelContent, AliasNameSwapper> _aliasProviders = new Dictionary<ISystemModelContent, AliasNameSwapper>();
            private readonly Dictionary<IProcess, IProcess> _subcontentToMoveInIsolation = new Dictionary<IProcess, IProcess>();

            public ReplaceProcessWithCatalogItemCompositeAction(IProcess originalProcess, XName catalogItem, SystemFacade facade)
            {
                _facade = facade;
                _catalogItem = catalogItem;
                _originalProcess = originalProcess;
                // A dry run at construction fills _subcontentToMoveInIsolation, because RawActions
                // decides from that map which steps to yield.
                _customizationService = originalProcess.QueryService<ModelSwapCustomizationService>().FirstOrDefault();

                // Find subcontent that will not copy with the original process
                // Temporarily move this content to the root
                CopyPropertiesAndMoveSubcontentToNewProcess(_originalProcess, null, true);
            }

            protected override IEnumerable<CompositeActionStep> RawActions
            {
                get
                {
                    if (_customizationService != null)
                    {
                        yield return new CompositeActionStep("Pre model swap.", PreModelSwap);
                    }

                    yield return new CompositeActionStep("Create new process.", CreateNewProcess);
                    yield return new CompositeActionStep("Copy properties and move subcontent.", CopyPropertiesAndMoveSubcontent);
                    // Sub-processes whose ports connect to root-level channels are first moved to
                    // the root together, then each is moved to its recorded target as a separate
                    // step.
                    if (_subcontentToMoveInIsolation.Count > 0)
                    {
                        yield return new CompositeActionStep("Move isolated subcontent to root.", MoveAllIsolatedSubcontentToRoot);
                        foreach (var (subcontentToMove, _) in _subcontentToMoveInIsolation)
                        {
                            yield return new CompositeActionStep($"Move {subcontentToMove.AliasName} to root.", () => MoveIsolatedSubcontentToNewProcess(subcontentToMove));
                        }
                    }
                    // The original is removed only after its sub-content and channels have been
                    // moved off it.
                    yield return new CompositeActionStep("Remove original process.", RemoveOriginalProcess);
                    yield return new CompositeActionStep("Move new process to original location.", MoveNewProcessToOriginalLocation);

                    if (_customizationService != null)
                    {
                        yield return new CompositeActionStep("Post model swap.", PostModelSwap);
                    }
                }
            }

            protected override IProcess RawResult
            {
                get { return _newProcess; }
            }

            /// <summary>
            /// The memento from this step is handed back unchanged to PostModelSwap.
            /// </summary>
            private void PreModelSwap()
            {
                _memento = _customizationService.PreModelSwap(_originalProcess);
            }

            private void CreateNewProcess()
            {
                // The alias info is taken before anything changes, so the original name can be
                // restored later.
                var aliasProvider = new AliasNameSwapper(new AliasNameInfo(_originalProcess));
                // The parent is saved now because the original is removed before the new process
                // is moved into place.
                _parent = _originalProcess.Parent;
                // The new process is always created as a root and only moved under the saved
                // parent later.
                _newProcess = _facade.Instantiate(_catalogItem);
                // _newProcess is used by CopyPropertiesAndMoveSubcontentToNewProcess instead of using the one in _aliasProviders
                _aliasProviders.Add(_newProcess, aliasProvider);
            }

            private void CopyPropertiesAndMoveSubcontent()
            {
                CopyPropertiesAndMoveSubcontentToNewProcess(_originalProcess, _newProcess, false);
            }

            private void MoveAllIsolatedSubcontentToRoot()
            {
                foreach (var (subcontent, newParent) in _subcontentToMoveInIsolation)
                {
                    _facade.Reparent(subcontent, null);
                }
            }

            private void MoveIsolatedSubcontentToNewProcess(IProcess subcontent)
            {
                _facade.Reparent(subcontent, _subcontentToMoveInIsolation[subcontent]);
            }

            private void RemoveOriginalProcess()
            {
                _facade.RemoveContent(_originalProcess);
            }

            /// <summary>
            /// When the original was a root, the new process stays a root.
            /// </summary>
            private void MoveNewProcessToOriginalLocation()
            {
                if (_parent != null)
                {
                    _facade.Reparent(_newProcess, _parent);
                }
                RestoreOriginalNamesOnNewContent();
            }

            // For content copied without a field target, we need to restore the original names the new instantiation created
            private void RestoreOriginalNamesOnNewContent()
            {
                // Each recorded pair gets the name its swapper recommends, and it is written only
                // when the name differs.
                foreach (var (content, provider) in _aliasProviders)
                {
                    var originalName = provider.RecommendReplacementAliasName(new AliasNameInfo(content));
                    if (!content.AliasName.Equals(originalName, StringComparison.CurrentCulture))
                    {
                        _facade.SetAliasNameUnsafe(content, originalName);
                    }
                }
            }
            /// <summary>
            /// Runs in two modes. The dry run (flag true, null newContent) only records isolated
            /// sub-processes. The real run copies values, reparents and rewires channels.
            /// </summary>
            private void CopyPropertiesAndMoveSubcontentToNewProcess(ISystemModelContent originalContent, ISystemModelContent newContent, bool onlyFindSubcontentToMoveInIsolation)
            {
                AliasNameSwapper provider;
                // If there is a pairing, we need to determine if the user will copy (via code interface source)
                // and force us not to do it ourselves. If they copy (by assigning to a field target) we need to find that
                // copy again.
                if (newContent != null && !_aliasProviders.ContainsKey(newContent))
                {
                    if (originalContent.IsKind<CType>() && newContent.IsKind<CType>())
                    {
                        provider = new AliasNameSwapper(new AliasNameInfo(originalContent));
                        _aliasProviders.Add(newContent, provider);
                    }
                }
                // Locate properties to copy to the new process.
                if (!onlyFindSubcontentToMoveInIsolation)
                {
                    CopyPropertiesToNewProcess(originalContent, newContent);
                }

                // Recursively search for all the subcontent in the original process.
                // Do this pre-parenting so we can replicate the remove parent replacement rules.
                foreach (var originalSubcontent in ((SystemModelContent)originalContent).Components.OfType<ISystemModelContent>().ToArray())
                {
                    // Removable sub-content is moved, not matched, so there is no recursion into
                    // it.
                    if (_facade.CanRemoveContent(originalSubcontent))
                    {
                        if (onlyFindSubcontentToMoveInIsolation)
                        {
                            var originalSubcontentProcess = originalSubcontent as IProcess;
                            if (originalSubcontentProcess != null &&
                                originalSubcontentProcess.SelfAndDescendantContent.OfType<IPort>().Any(x => x.Channel != null && x.Channel.Parent == null))
                            {
                                _subcontentToMoveInIsolation.Add(originalSubcontentProcess, null); // Don't care about the new target process itself, because it will be nested within this parent
                            }
                        }
                        else
                        {
                            ReparentContentIfNecessary(newContent, originalSubcontent);
                        }
                        continue;
                    }

                    // Find the next target; the other thing besides an alias to consider is field targets.
                    // Fun fact! Code interfaces accept field targets for their ports but not their top-level process.
                    ISystemModelContent newSubcontent = null;
                    if (newContent != null)
                    {
                        // The internals pair is matched by identity, not by name or kind.
                        if (ReferenceEquals(originalContent.GetInternalsIfDefined(), originalSubcontent))
                        {
                            // No matter what names the user has changed the internal pairs should be consistent automatically.
                            newSubcontent = newContent.GetInternalsIfDefined();
                        }
                        else if (originalSubcontent.Kind.IsKind<CType>())
                        {
                            var potentialReplacements = FindChildrenOfKind(newContent, originalSubcontent.Kind);
                            // A kind match is used only when it is unambiguous; two or more
                            // candidates fall back to matching by name.
                            if (potentialReplacements.HasExactly(1))
                                newSubcontent = potentialReplacements.First();
                        }
                        if (newSubcontent == null)
                        {
                            // If it's not a field target then preserve same named content across swaps.
                            newSubcontent = ((SystemModelContent)newContent).Components
                                .OfType<ISystemModelContent>()
                                .FirstOrDefault(x => x.Name == originalSubcontent.Name);
                        }
                    }

                    // Recursion continues even when no match exists, so removable descendants are
                    // still moved; with a null newSubcontent, values are not copied.
                    CopyPropertiesAndMoveSubcontentToNewProcess(originalSubcontent, newSubcontent, onlyFindSubcontentToMoveInIsolation);
                }

                // Recurse in port copy
                if (!onlyFindSubcontentToMoveInIsolation)
                {
                    CopyChannels(originalContent as IProcess, newContent as IProcess);
                }
            }

            /// <summary>
            /// Only processes whose replacement policy is not Null are moved. Without a target,
            /// they go to the root unless they are isolated or allowed to move only to a
            /// replacement.
            /// </summary>
            private void ReparentContentIfNecessary(ISystemModelContent newContent, ISystemModelContent originalSubcontent)
            {
                if (originalSubcontent is Process)
                {
                    var originalSubcontentParentReplacementService =
                        originalSubcontent.QueryService<IParentReplacementPolicyService>().FirstOrDefault();
                    if (originalSubcontentParentReplacementService != null && originalSubcontentParentReplacementService.AdoptionPolicy != ParentReplacementAdoptionPolicy.Null)
                    {
                        if (newContent == null)
                        {
                            if (!(_subcontentToMoveInIsolation.ContainsKey((IProcess)originalSubcontent) ||
                                  originalSubcontentParentReplacementService.AdoptionPolicy == ParentReplacementAdoptionPolicy.ReparentOnlyToReplacement))
                            {
                                _facade.Reparent(originalSubcontent, null);
                            }
                        }
                        else if (newContent is Process && ((Process)newContent).ProcessFactory != null)
                        {
                            // Adoption requires a catalog item name and the factory's consent;
                            // isolated content gets its target recorded instead of moving now.
                            if (originalSubcontent.GetCatalogItemName() != null &&
                                ((Process)newContent).ProcessFactory.CanAdopt((Process)newContent, (Process)originalSubcontent))
                            {
                                // new parent will adopt; reparent in isolation when new process is created
                                if (_subcontentToMoveInIsolation.ContainsKey((IProcess)originalSubcontent))
                                {
                                    _subcontentToMoveInIsolation[(IProcess)originalSubcontent] = (IProcess)newContent;
                                }
                                else
                                {
                                    _facade.Reparent(originalSubcontent, (Process)newContent);
                                }
                            }
                            else if (!(_subcontentToMoveInIsolation.ContainsKey((IProcess)originalSubcontent) ||
                                       originalSubcontentParentReplacementService.AdoptionPolicy == ParentReplacementAdoptionPolicy.ReparentOnlyToReplacement))
                            {
                                _facade.Reparent(originalSubcontent, null);
                            }
                        }
                    }
                }
            }

            private IEnumerable<ISystemModelContent> FindChildrenOfKind(ISystemModelContent content, KindInfo kind)
            {
                // The cast assumes KindInfo converts to KindName; otherwise this throws at
                // runtime.
                return ((SystemModelContent)content).Components.OfType<ISystemModelContent>().OfKind((KindName)kind);
            }

            private void CopyPropertiesToNewProcess(ISystemModelContent originalContent, ISystemModelContent newContent)
            {
                if (newContent == null)
                {
                    return;
                }

                // Find instance of original content.
                var instanceContent = _facade.GetInstance(originalContent);
                // Targets whose name starts with this prefix receive no copied values.
                if (instanceContent != null && !newContent.Name.StartsWith("aUserGpio", StringComparison.Ordinal))
                {
                    // Look for local values on the selected instance
                    foreach (var localValue in instanceContent.LocalDynamicValues.Where(p =>
                        ShouldCopySymbolToNewProcess(instanceContent, newContent, p.Key)))
                    {
                        // If the newly instantiated process doesn't have a value or its value is not the same, set the
                        // new value.
                        if (!newContent.TryGetValueUnsafe<object>(localValue.Key, out var newValue) ||
                            !Equals(newValue, localValue.Value))
                        {
                            if (localValue.Key == Symbols.AliasName)
                            {
                                _facade.SetAliasNameUnsafe(newContent, localValue.Value as string);
                            }
                            else
                            {
                                _facade.SetValueUnsafe(newContent, localValue.Key, localValue.Value);
                            }
                        }
                    }
                }
            }
            private bool ShouldCopySymbolToNewProcess(ISystemModelContent instanceContent, ISystemModelContent newContent, DynamicPropertySymbol symbol)
            {
                // Envoy identity, sealed symbols, non-copyable symbols and names the alias swapper
                // will restore are never copied.
                return symbol != Symbols.EnvoyIdentifier
                    && !WillBeCopiedByAliasProvider(newContent, symbol)
                    && symbol.GetIsCopyable(instanceContent)
                    && !symbol.IsSealed;
            }
            private bool WillBeCopiedByAliasProvider(ISystemModelContent newContent, DynamicPropertySymbol symbol)
            {
                var isName = symbol == Symbols.AliasName;
                if (isName || symbol.SupportsAliasNameSynchronization())
                {
                    if (_aliasProviders.ContainsKey(newContent))
                    {
                        // A symbol other than AliasName is skipped only when it is the content's
                        // synchronization symbol; the base class defines none.
                        return isName || IsSynchronizedToAliasName(newContent, symbol);
                    }
                }
                return false;
            }
            private bool IsSynchronizedToAliasName(ISystemModelContent newContent, DynamicPropertySymbol symbol)
            {
                return _facade.TryGetAliasNameSynchronizationSymbol(newContent, out var aliasNameSynchronizationSymbol) && symbol == aliasNameSynchronizationSymbol;
            }

            private static void CopyChannels(IProcess originalProcess, IProcess newProcess)
            {
                if (originalProcess == null || newProcess == null)
                {
                    return;
                }

                // look for old channels
                foreach (var originalPort in originalProcess.Ports.Cast<Port>())
                {
                    // Only channels at the root are rewired, onto a new port with the same name;
                    // ports without a same-named match keep their old endpoint.
                    if (originalPort.Channel is Channel originalChannel && originalChannel.Parent == null)
                    {
                        if (newProcess.Ports.FirstOrDefault(port => port.Name == originalPort.Name) is Port newPort)
                        {
                            originalChannel.ReplaceEndpoint(originalPort, newPort);
                        }
                    }
                }
            }

            private void PostModelSwap()
            {
                // Skipped when no new process was created.
                if (RawResult != null)
                {
                    _customizationService.PostModelSwap(RawResult, _memento);
                }
            }
        }
    }
}
