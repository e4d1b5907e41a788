using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Class Hierarchy Tree Factory to populate the class hierarchy tree and to figure out class to be selected in the tree
    /// </summary>
    internal class ClassHierarchyTreeFactory
    {
        /// <summary>
        /// Builds a tree for the starting class, with a new factory per call so the maps and the
        /// starting node never leak between requests.
        /// </summary>
        internal static Task<ClassHierarchyTree> CreateClassHierarchyTreeAsync(Envoy startingClassEnvoy, QualifiedName selectedClassName, IsClassAccessibleAsync isClassAccessibleAsync)
        {
            var factory = new ClassHierarchyTreeFactory(startingClassEnvoy, selectedClassName, isClassAccessibleAsync);
            return factory.CreateClassHierarchyTreeAsync();
        }

        private readonly IsClassAccessibleAsync _isClassAccessibleAsync;

        private readonly QualifiedName _selectedClassName;

        private readonly QualifiedName _startingClassName;

        private readonly Envoy _startingClassEnvoy;

        private ClassHierarchyNode _startingNode;

        private ClassHierarchyTree _tree = ClassHierarchyTree.EmptyTree;

        // Dictionary to store QualifiedName of class (key) and its base class (value).
        private readonly Dictionary<QualifiedName, QualifiedName> _childToParentMap = new Dictionary<QualifiedName, QualifiedName>();

        // Dictionary to store QualifiedName of base class (key) and a list of its child classes (value).
        private readonly Dictionary<QualifiedName, List<QualifiedName>> _parentToChildrenMap = new Dictionary<QualifiedName, List<QualifiedName>>();

        // Map to store QualifiedName of class (key) and its associated Envoy (value).
        private readonly Dictionary<QualifiedName, Envoy> _nameToEnvoyMap = new Dictionary<QualifiedName, Envoy>();

        internal delegate Task<bool> IsClassAccessibleAsync(QualifiedName currentClassName, bool isBelowStartingClass);

        private ClassHierarchyTreeFactory(Envoy startingClassEnvoy, QualifiedName selectedClassName, IsClassAccessibleAsync isClassAccessibleAsync)
        {
            // These should be set prior to anything else, since they may be used
            // in the below functions.
            _startingClassEnvoy = startingClassEnvoy;
            _startingClassName = _startingClassEnvoy.MakeRelativeDependencyName();
            _selectedClassName = selectedClassName;
            _isClassAccessibleAsync = isClassAccessibleAsync;
        }

        private async Task<ClassHierarchyTree> CreateClassHierarchyTreeAsync()
        {
            // The returned tree object is kept in _tree so a later background refresh can update
            // the same instance the caller already holds.
            var rootNode = await CalculateHierarchyAndCreateRootNodeAsync(_startingClassEnvoy.Host);

            // If we cannot create the root node, there is something wrong with the information inside the type debug info cache.
            // We won't be able to create a tree. Return an empty class hierarchy tree in this case.
            if (rootNode != null)
            {
                _tree = new ClassHierarchyTree(rootNode, _startingNode);
            }

            // When no root can be built this is ClassHierarchyTree.EmptyTree, which a later
            // refresh also updates in place.
            return _tree;
        }

        private async Task<ClassHierarchyNode> CalculateHierarchyAndCreateRootNodeAsync(ICompositionHost host)
        {
            ClassHierarchyNode rootNode = null;

            var (cacheServices, uninitializedCacheServices) = GetCacheServices();

            // At this point, some type definition cache services may still initializing. When type definition cache is still initializing, in general,
            // we do _not_ want to block the main thread.
            //
            // Therefore, we won't initialize the cache service when type definition cache is still initializing. When the type definition cache
            // service becomes initialized, type definition notification service will notify all changed services and we will automatically refresh.
            if (cacheServices.Any())
            {
                // Only initialized caches feed the maps, so classes whose caches are still loading
                // are missing from this pass and show up after the background refresh.
                PopulateChildToParentAndParentToChildrenMaps(cacheServices);

                // Find the live root so we can build the rest of the hierarchy
                // This happens multiple places so be careful about changing
                var selectableRootClass = await FindSelectableRootAsync();
                if (!selectableRootClass.IsEmpty)
                {
                    rootNode = await BuildClassHierarchyNodeRecursiveAsync(selectableRootClass);
                }
            }

            if (uninitializedCacheServices.Any())
            {
                // Fire and forget: initialization runs in the background and rebuilds the tree
                // afterwards, so this call never waits on uninitialized caches.
                AsyncHelpers.IgnoreAwait(InitializeCachesAndUpdateTreeAsync(host, uninitializedCacheServices));
            }

            return rootNode;
        }

        private (IEnumerable<GTypeDefinitionCacheService> initialized, IEnumerable<GTypeDefinitionCacheService> uninitialized) GetCacheServices()
        {
            var typeNotificationService = TypeDefinitionNotificationService.GetTypeNotificationService(_startingClassEnvoy);
            // With no notification service the list is empty, both groups come back empty, and the
            // root stays null.
            var cacheServicesInWorkspace = typeNotificationService?.TypesOnTarget.ToList() ?? Enumerable.Empty<Envoy>();

            var expiredCacheServices = new List<GTypeDefinitionCacheService>();
            var initializedCacheServices = new List<GTypeDefinitionCacheService>();

            foreach (var cacheServiceEnvoy in cacheServicesInWorkspace)
            {
                // A null cache service lands in neither list, so that envoy is skipped entirely.
                if (TryGetInitializedCacheService(cacheServiceEnvoy, out var cacheService))
                {
                    initializedCacheServices.Add(cacheService);
                }
                else if (cacheService != null)
                {
                    expiredCacheServices.Add(cacheService);
                }
            }

            return (initializedCacheServices, expiredCacheServices);
        }

        private void PopulateChildToParentAndParentToChildrenMaps(IEnumerable<GTypeDefinitionCacheService> cacheServices)
        {
            // Create the child key and parents value mapping from the list of cache services for all classes in the project
            foreach (var cacheService in cacheServices)
            {
                var baseClassQName = GetBaseClassQualifiedName(cacheService);
                // We only need to create connections if the class has a base class, we don't need or want a complete tree
                if (baseClassQName != QualifiedName.Empty)
                {
                    var className = cacheService.AssociatedEnvoy.MakeRelativeDependencyName();
                    UpdateClassNameToEnvoyDictionary(className, cacheService.AssociatedEnvoy);
                    CreateParentChildMap(baseClassQName, className);
                }
            }

            // Must run after every cache is mapped, because orphan detection needs the complete
            // name-to-envoy map to tell whether a parent is known.
            ReparentOrphanClassesToGObject();
        }

        private Task InitializeCachesAndUpdateTreeAsync(ICompositionHost host, IEnumerable<GTypeDefinitionCacheService> cacheServicesToInitialize)
        {
            return host.GetSharedExportedValue<IScheduledActivityManager>().RunBackgroundActivityAsync(AsyncTaskPriorityToken.WorkerNormal, "Initialize caches and update tree", async () =>
            {
                await TryInitializeCacheServicesAsync(cacheServicesToInitialize);
                await UpdateClassHierarchyTreeAsync(host);
            });
        }

        private async Task UpdateClassHierarchyTreeAsync(ICompositionHost host)
        {
            // The maps are filled in place, so they must be cleared before a rebuild or stale and
            // duplicate child entries would pile up.
            _nameToEnvoyMap.Clear();
            _childToParentMap.Clear();
            _parentToChildrenMap.Clear();
            _startingNode = null;

            var rootNode = await CalculateHierarchyAndCreateRootNodeAsync(host);

            if (rootNode != null)
            {
                // The tree is bound to the UI, so it is updated through a UI activity rather than
                // from this background task.
                await host.GetSharedExportedValue<IScheduledActivityManager>().RunUIActivityIfNecessaryAsync(AsyncTaskPriorityToken.WorkerNormal, "Update tree", () => _tree.Update(rootNode, _startingNode));
            }
        }

        /// <summary>
        /// Walks up the ancestors of the starting class until finding a class that can be selected
        /// </summary>
        /// <returns>the qualified name of the first selectable ancestor class</returns>
        private async Task<QualifiedName> FindSelectableRootAsync()
        {
            var ancestorClasses = await GetAncestorClassesInTopDownOrderAsync();

            // Flips to true only after passing the starting class, so ancestors above it are
            // checked with false and the starting class itself too.
            var isBelowStartingClass = false;
            foreach (var className in ancestorClasses)
            {
                if (await _isClassAccessibleAsync(className, isBelowStartingClass))
                {
                    return className;
                }

                // Walks top-down, so the first accessible class found is the highest accessible
                // ancestor; for A > B > Start, A wins if it is accessible.
                isBelowStartingClass |= className == _startingClassName;
            }

            return QualifiedName.Empty;
        }

        /// <summary>
        /// This function builds the hierarcy node with the starting class as the root.
        /// </summary>
        /// <param name="rootClass">The starting node in the tree.</param>
        /// <returns>A TreeNode representing the starting point of the class hierarchy.</returns>
        private Task<ClassHierarchyNode> BuildClassHierarchyNodeRecursiveAsync(QualifiedName rootClass)
        {
            // Initialize visitedClasses for preventing infinitely recusing on inheritance cycles
            var visitedClasses = new HashSet<QualifiedName>();

            // The starting class can sit below the root, so the walk begins with false and
            // switches once the starting class is passed.
            return BuildClassHierarchyNodeRecursiveAsync(rootClass, visitedClasses, false);
        }

        private bool TryGetInitializedCacheService(Envoy envoy, out GTypeDefinitionCacheService cacheService)
        {
            cacheService = envoy.GetGTypeDefinitionCacheService();
            return cacheService?.Initialized ?? false;
        }

        private QualifiedName GetBaseClassQualifiedName(GTypeDefinitionCacheService cacheService)
        {
            if (!cacheService.TypeDefinitionCache.DataType.IsUserDefinedClass())
            {
                return QualifiedName.Empty;
            }

            var baseType = cacheService.TypeDefinitionCache.DataType.GetBaseType();
            // Invalid base types map to Empty, which makes the class skipped as if it had no base.
            return !baseType.IsInvalidBaseType() ? baseType.GetTypeDefinitionQualifiedName() : QualifiedName.Empty;
        }

        private void UpdateClassNameToEnvoyDictionary(QualifiedName className, Envoy envoy)
        {
            _nameToEnvoyMap[className] = envoy;
        }

        /// <summary>
        /// Create a map of the parent child relationship between 2 classes
        /// </summary>
        /// <param name="parentClassName">The base class.</param>
        /// <param name="childClassName">The class deriving from the base class.</param>
        private void CreateParentChildMap(QualifiedName parentClassName, QualifiedName childClassName)
        {
            // A later call for the same child overwrites its parent, but the child stays in the
            // old parent's list; the orphan pass relies on this to add a second edge to GObject.
            _childToParentMap[childClassName] = parentClassName;

            // If we have not seen this parent class, add a key value pair to the parent name key
            if (!_parentToChildrenMap.ContainsKey(parentClassName))
            {
                _parentToChildrenMap[parentClassName] = new List<QualifiedName>();
            }

            // Add the child to the list of children of the parent class
            _parentToChildrenMap[parentClassName].Add(childClassName);
        }

        /// <summary>
        /// Reparents classes that are missing a P/LVClass definition to parent on G Object
        /// </summary>
        private void ReparentOrphanClassesToGObject()
        {
            // This is the length of the dictionary, but dictionaries do not index. The keys and counter must be equal when finished
            var dictionaryLength = _childToParentMap.Count;

            // This collection is created again to ensure the dictionary is not being iterated and modified at the same time
            var keys = _childToParentMap.Keys.ToList();

            // Loops over the snapshot count because CreateParentChildMap writes to
            // _childToParentMap; overwriting existing keys adds none, so the count stays valid.
            for (var currentIndex = 0; currentIndex < dictionaryLength; currentIndex++)
            {
                // Get the current key
                var className = keys[currentIndex];

                if (IsOrphanClass(className))
                {
                    CreateParentChildMap(TargetCommonTypes.GObjectQualifiedName, className);
                }
            }
        }

        private bool IsOrphanClass(QualifiedName className)
        {
            var parentClassName = _childToParentMap[className];
            // A parent is known only when it was itself a mapped class; GObject is never mapped,
            // so it is excluded explicitly so it doesn't count as missing.
            return parentClassName != TargetCommonTypes.GObjectQualifiedName && !_nameToEnvoyMap.ContainsKey(parentClassName);
        }

        /// <summary>
        /// This method tries to initialize all cache services for classes that do not have cache service initialized.
        /// </summary>
        /// <param name="cacheServices">List of cache services that are not initialized</param>
        private async Task TryInitializeCacheServicesAsync(IEnumerable<BasicCacheService> cacheServices)
        {
            foreach (var cacheService in cacheServices)
            {
                // Attempt to update the cache if this cache service has data.
                await cacheService.TryInitializeAsync();
            }
        }

        /// <summary>
        /// This function walk up the child-parent inheritance map from the starting class to the root class.
        /// This function returns the hierarchy of class from the root class to the starting class.
        /// </summary>
        /// <returns>Returns a Stack with the hierarchy of class with the  top being the root and the bottom being the starting node</returns>
        private async Task<Stack<QualifiedName>> GetAncestorClassesInTopDownOrderAsync()
        {
            var classHierarchy = new Stack<QualifiedName>();
            var visitedClasses = new HashSet<QualifiedName>();
            var currentClass = _startingClassName;

            // Ends when a class has no parent entry, which includes GObject and any parent that
            // isn't mapped.
            while (true)
            {
                // Add current class to the stack
                classHierarchy.Push(currentClass);

                // Fetch the base class if it has one
                if (!_childToParentMap.TryGetValue(currentClass, out var baseClass))
                {
                    // Base case: If this class doesn't have a base class (likely G Object
                    // or some custom class outside of our control), return the stack so far.
                    break;
                }

                // The repeated class has already been pushed once more, so a cycle leaves a
                // duplicate at the top of the stack.
                if (visitedClasses.Contains(currentClass))
                {
                    // There's a cycle in the inheritance hierarchy, so avoid infinite loops.
                    break;
                }

                visitedClasses.Add(currentClass);

                currentClass = baseClass; // Traverse up to the parent class
            }

            return classHierarchy;
        }

        /// <summary>
        /// Recursively builds the hierarchy tree below the given class.
        /// This method builds the TreeNodes and sets the starting node if they match the appropriate criteria.
        /// </summary>
        /// <param name="className">The class for which the subtree should be created.</param>
        /// <param name="visitedClasses">A hashset representing the classes that have been traversed already. Prevents infinite recusion.</param>
        /// <param name="isBelowStartingClass">Whether the class is below the starting class in the hierarchy.</param>
        /// <returns>A ClassHierarchyNode for the class and its subtree.</returns>
        private async Task<ClassHierarchyNode> BuildClassHierarchyNodeRecursiveAsync(QualifiedName className, HashSet<QualifiedName> visitedClasses, bool isBelowStartingClass)
        {
            // Marked before visiting children so a cycle back to this class is skipped instead of
            // recursing forever.
            visitedClasses.Add(className);
            var children = new List<ClassHierarchyNode>();

            foreach (var childClassName in GetChildren(className))
            {
                // A class reached twice, for example as both its original parent's child and
                // GObject's child after reparenting, appears only under the first parent visited.
                if (visitedClasses.Contains(childClassName))
                {
                    continue;
                }

                // Children are built before the parent's accessibility check, so in the final tree
                // deeper nodes are created first.
                var childNode = await BuildClassHierarchyNodeRecursiveAsync(childClassName, visitedClasses, className == _startingClassName || isBelowStartingClass);
                children.Add(childNode);
            }

            // Children are visited before the parent is checked, so the fallback in
            // CanSetAsStartingNode can pick a descendant before its ancestor.
            var isAccessableFromStartingClass = await _isClassAccessibleAsync(className, isBelowStartingClass);
            var classNode = new ClassHierarchyNode(className, IsAddonClass(className) ? ClassSite.BDAddOnClass : ClassSite.BlockDiagram, isAccessableFromStartingClass, children);

            // The node should become the starting node if we are selecting this class
            // or if it is the starting class being created.
            if (CanSetAsStartingNode(classNode, isBelowStartingClass))
            {
                // Later matches overwrite earlier ones, so an explicitly selected class set first
                // can be replaced by the starting class or the selected class visited later.
                _startingNode = classNode;
            }

            return classNode;
        }

        private bool CanSetAsStartingNode(ClassHierarchyNode classNode, bool isBelowStartingClass)
        {
            if (_selectedClassName == classNode.ClassName)
            {
                // Set the starting node if we are selecting this class
                return true;
            }

            // Allow the starting class node on all diagrams (selectability only matters when switching diagrams)
            // When we are not below the starting node, it's safe to set it to the first node since the top node is the best match in that case, otherwise prefer the starting node
            return classNode.IsSelectable && (classNode.ClassName == _startingClassName || (!isBelowStartingClass && _startingNode == null));
        }

        /// <summary>
        /// This function retrieves the names of all classes that are children of a particular class.
        /// </summary>
        /// <param name="parentName">The name of the class</param>
        /// <returns>The names of all children associated with parentName</returns>
        private IEnumerable<QualifiedName> GetChildren(QualifiedName parentName)
        {
            return _parentToChildrenMap.TryGetValue(parentName, out var result) ? result : Enumerable.Empty<QualifiedName>();
        }

        private bool IsAddonClass(QualifiedName className)
        {
            // Classes without a mapped envoy, such as GObject, are always treated as block diagram
            // classes.
            return _nameToEnvoyMap.TryGetValue(className, out var envoy) && envoy.IsAssociatedWithByReferenceRoot();
        }
    }
}
