using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using System.ComponentModel;
using NationalInstruments.Restricted.MocCommon.SourceModel;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// One class in the base-class picker tree. Its children list is copied when the node is built,
    /// so later changes to the passed sequence do not reach it.
    /// </summary>
    internal sealed class ClassHierarchyNode
    {
        private readonly List<ClassHierarchyNode> _children;

        /// <summary>
        /// Gets a value indicating whether or not this class is selectable.
        /// </summary>
        public bool IsSelectable { get; }

        /// <summary>
        /// The class name.
        /// </summary>
        public QualifiedName ClassName { get; }

        /// <summary>
        /// The site through which the associated class is accessible.
        /// </summary>
        public ClassSite ClassSite { get; }

        /// <summary>
        /// The direct children of this node. Array empty if no children.
        /// </summary>
        public IEnumerable<ClassHierarchyNode> Children => _children;
        
        internal ClassHierarchyNode(QualifiedName className, bool isSelectable) 
            : this(className, ClassSite.Project, isSelectable, Enumerable.Empty<ClassHierarchyNode>())
        { }

        internal ClassHierarchyNode(
            QualifiedName className, ClassSite classSite, bool isSelectable, IEnumerable<ClassHierarchyNode> children)
        {
            ClassName = className;
            ClassSite = classSite;
            IsSelectable = isSelectable;

            _children = new List<ClassHierarchyNode>();
            _children.AddRange(children);
        }
    }

    /// <summary>
    /// Represents a inheritance class hierarchy tree
    /// </summary>
    internal sealed class ClassHierarchyTree : INotifyPropertyChanged
    {
        /// <summary>
        /// Shared tree with a null root, used when there is no hierarchy to show.
        /// </summary>
        public static readonly ClassHierarchyTree EmptyTree = new ClassHierarchyTree((ClassHierarchyNode)null);

        private readonly IsClassAccessibleAsync _isClassAccessibleAsync;

        private readonly Dictionary<QualifiedName, Envoy> _nameToEnvoyMap = new Dictionary<QualifiedName, Envoy>();
        private readonly Dictionary<QualifiedName, QualifiedName> _childToParentMap = new Dictionary<QualifiedName, QualifiedName>();
        private readonly Dictionary<QualifiedName, List<QualifiedName>> _parentToChildrenMap = new Dictionary<QualifiedName, List<QualifiedName>>();

        private readonly QualifiedName _selectedClassName;
        private readonly QualifiedName _startingClassName;
        private readonly Envoy _startingClassEnvoy;

        private ClassHierarchyNode _startingNode;
        private bool _initialized = false;
        private ClassHierarchyNode _rootNode;

        /// <summary>
        /// Answers whether a class may be picked. The flag is true only for classes that sit
        /// strictly below the starting class.
        /// </summary>
        internal delegate Task<bool> IsClassAccessibleAsync(QualifiedName currentClassName, bool isBelowStartingClass);

        public event PropertyChangedEventHandler PropertyChanged;

        public bool Initialized
        {
            get => _initialized;
            private set
            {
                if (_initialized != value)
                {
                    _initialized = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Initialized)));
                }
            }
        }

        public ClassHierarchyNode RootNode
        {
            get => _rootNode;
            private set
            {
                if (_rootNode != value)
                {
                    _rootNode = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(RootNode)));
                }
            }
        }

        public ClassHierarchyNode InitialSelection { get; private set; }

        internal ClassHierarchyTree(ClassHierarchyNode rootNode) => RootNode = rootNode;

        private ClassHierarchyTree(Envoy startingClassEnvoy, QualifiedName selectedClassName, IsClassAccessibleAsync isClassAccessibleAsync)
        {
            _startingClassEnvoy = startingClassEnvoy;
            // Names are compared in their relative dependency form, so every lookup in the maps
            // uses that same form.
            _startingClassName = startingClassEnvoy.MakeRelativeDependencyName();
            _selectedClassName = selectedClassName;
            _isClassAccessibleAsync = isClassAccessibleAsync;
        }

        /// <summary>
        /// Builds and returns a <see cref="ClassHierarchyTree"/> object by following the inheritance hierarchy of the <paramref name="startingClassEnvoy"/>
        /// parent class (if it has one) if the class is accessible. If <paramref name="selectedClassName"/> is present in the tree,
        /// it is marked as selectable.
        /// NOTE: If class type definitions have not been initialized, they will be lazy-loaded in the background after computing and returning
        ///       the tree. Tree will be automatically updated when initialization finishes.
        /// </summary>
        internal static async Task<ClassHierarchyTree> CreateAsync(Envoy startingClassEnvoy,
                                                                QualifiedName selectedClassName,
                                                                IsClassAccessibleAsync isClassAccessibleAsync)
        {
            var classHierarchyTreeFactory = new ClassHierarchyTree(startingClassEnvoy, selectedClassName, isClassAccessibleAsync);
            await classHierarchyTreeFactory.BuildClassHierarchyAsync();
            return classHierarchyTreeFactory;
        }

        private async Task BuildClassHierarchyAsync()
        {
            ClassHierarchyNode rootNode = null;
            // Initialized caches are used right away; uninitialized ones are initialized in the
            // background, and then the tree is rebuilt.
            var(cacheServices, uninitializedCacheServices) = GetCacheServices();
            if (cacheServices.Any())
            {
                // cache services will be empty if we couldn't get the target, in that case we
                // won't initialize cache services for typedef caches, as we cannot get that information
                PopulateChildToParentAndParentToChildrenMaps(cacheServices);

                // The root is the topmost accessible ancestor of the starting class, so classes
                // above it are left out of the tree.
                QualifiedName rootClassName = await FindSelectableRootAsync();

                // Create tree
                if (!rootClassName.IsEmpty)
                {
                    rootNode = await BuildClassHierarchyNodeRecursiveAsync(rootClassName);
                }
            }

            // If we have uninitialized caches, try to initialize them lazily
            bool initializationPending = uninitializedCacheServices.Any();
            var activityManager = _startingClassEnvoy.Host.GetSharedExportedValue<IScheduledActivityManager>();
            if (initializationPending)
            {
                // Not awaited: CreateAsync returns the partial tree, and the background rebuild
                // replaces RootNode later and raises PropertyChanged.
                AsyncHelpers.IgnoreAwait(TryInitializeCachesAndRebuildTreeAsync(uninitializedCacheServices, activityManager));
            }

            // When no accessible root is found, RootNode stays unchanged and Initialized stays
            // false.
            if (rootNode != null)
            {
                await activityManager.RunUIActivityIfNecessaryAsync(AsyncTaskPriorityToken.WorkerNormal, "Update tree", () =>
                {
                    Update(rootNode, _startingNode);
                });
                // Stays false while a background initialization is pending; the rebuild sets it to
                // true once every cache is ready.
                Initialized = !initializationPending;
            }
        }

        private (IEnumerable<GTypeDefinitionCacheService> cacheServices,
                 IEnumerable<GTypeDefinitionCacheService> uninitializedCacheServices) GetCacheServices()
        {
            var targetEnvoyCache = TypeDefinitionNotificationService.GetTypeNotificationService(_startingClassEnvoy);
            var typeDefEnvoys = targetEnvoyCache?.TypesOnTarget.ToList();
            var typeDefinitionTypeEnvoys = typeDefEnvoys ?? Enumerable.Empty<Envoy>();
            var uninitializedCacheServices = new List<GTypeDefinitionCacheService>();
            var cacheServices = new List<GTypeDefinitionCacheService>();
            foreach (var associatedEnvoy in typeDefinitionTypeEnvoys)
            {
                // On failure the out value may still be a cache that isn't initialized yet, so it
                // is queued for lazy initialization; a null one is skipped.
                if (TryGetInitializedCacheService(associatedEnvoy, out var cacheService))
                {
                    cacheServices.Add(cacheService);
                }
                else if (cacheService != null)
                {
                    uninitializedCacheServices.Add(cacheService);
                }
            }
            return (cacheServices, uninitializedCacheServices);
        }

        private void PopulateChildToParentAndParentToChildrenMaps(IEnumerable<GTypeDefinitionCacheService> cacheServices)
        {
            foreach (var cacheService in cacheServices)
            {
                var baseClassQualifiedName = GetBaseClassQualifiedName(cacheService);
                // Classes with no valid user-defined base are left out of every map, so they never
                // show up in the tree.
                if (baseClassQualifiedName != QualifiedName.Empty)
                {
                    var className = cacheService.AssociatedEnvoy.MakeRelativeDependencyName();
                    _nameToEnvoyMap[className] = cacheService.AssociatedEnvoy;
                    CreateParentChildMap(baseClassQualifiedName, className);
                }
            }
            ReparentOrphanClassesToGObject();
        }

        private async Task<QualifiedName> FindSelectableRootAsync()
        {
            var ancestors = await GetAncestorClassesInTopDownOrderAsync();

            bool isBelowStartingClass = false;

            // find the first selectable ancestor
            foreach (var ancestor in ancestors)
            {
                if (await _isClassAccessibleAsync(ancestor, isBelowStartingClass))
                {
                    return ancestor;
                }
                // Becomes true only after the starting class itself has been checked, so ancestors
                // above it are queried with false.
                isBelowStartingClass = isBelowStartingClass || ancestor == _startingClassName;
            }

            return QualifiedName.Empty;
        }

        /// <summary>
        /// Builds and returns the starting node in the class hierarchy that can be used as the root of the class hierarchy tree. Recursively fills out the starting
        /// node's links to its base and derived classes. If <paramref name="_selectedClassName"/> is not empty,
        /// class(es) with the same fully-qualified name will be marked as selectable.
        /// </summary>
        private Task<ClassHierarchyNode> BuildClassHierarchyNodeRecursiveAsync(QualifiedName rootClass)
        {
            // A fresh visited set guards against cycles in the parent links, so no class is
            // expanded twice.
            return BuildClassHierarchyNodeRecursiveAsync(rootClass, new HashSet<QualifiedName> { }, isBelowStartingClass: false);
        }

        private Task TryInitializeCachesAndRebuildTreeAsync(
            IEnumerable<GTypeDefinitionCacheService> cacheServicesToInitialize,
            IScheduledActivityManager activityManager)
        {
            return activityManager.RunBackgroundActivityAsync(AsyncTaskPriorityToken.WorkerNormal, "Try initializing caches and rebuild tree", async () =>
            {
                await TryInitializeCacheServicesAsync(cacheServicesToInitialize);
                await RebuildClassHierarchyTreeAsync();
            });
        }

        private void Update(ClassHierarchyNode rootNode, ClassHierarchyNode initialSelection)
        {
            RootNode = rootNode;
            InitialSelection = initialSelection;
        }

        private bool TryGetInitializedCacheService(
            Envoy envoy,
            out GTypeDefinitionCacheService cacheService)
        {
            cacheService = envoy.GetGTypeDefinitionCacheService();
            return cacheService?.Initialized ?? false;
        }

        private QualifiedName GetBaseClassQualifiedName(GTypeDefinitionCacheService cacheService)
        {
            // Types that are not user-defined classes, or that have an invalid base, give Empty,
            // which marks them as having no parent.
            if (!PFTypes.IsUserDefinedClass(cacheService.TypeDefinitionCache.DataType))
            {
                return QualifiedName.Empty;
            }
            var baseType = cacheService.TypeDefinitionCache.DataType.GetBaseType();
            if (!GTypeDefinitionInvalidBaseTypeUtilities.IsInvalidBaseType(baseType))
            {
                return baseType.GetTypeDefinitionQualifiedName();
            }
            return QualifiedName.Empty;
        }

        private void CreateParentChildMap(QualifiedName parentClassName, QualifiedName childClassName)
        {
            // A child has only one parent, so a later call overwrites the earlier parent, but the
            // old parent's children list keeps its entry.
            _childToParentMap[childClassName] = parentClassName;

            List<QualifiedName> children;
            if (!_parentToChildrenMap.TryGetValue(parentClassName, out children))
            {
                children = new List<QualifiedName>();
                _parentToChildrenMap[parentClassName] = children;
            }
            children.Add(childClassName);
        }

        private void ReparentOrphanClassesToGObject()
        {
            // if there are typedefs whose parents are not included in the `_nameToEnvoyMap`,
            // make `GObject` as their parent for better user experience
            bool IsOrphanClass(QualifiedName className)
            {
                // A parent that is neither GObject nor a class in the map means the base lies
                // outside the loaded caches.
                var parent = _childToParentMap[className];
                return parent != TargetCommonTypes.GObjectQualifiedName
                    && !_nameToEnvoyMap.ContainsKey(parent);
            }

            // ToList takes a snapshot because CreateParentChildMap writes to _childToParentMap
            // during the loop.
            foreach (var className in _childToParentMap.Keys.ToList())
            {
                if (IsOrphanClass(className))
                {
                    // Reparenting leaves the child under its old parent key in
                    // _parentToChildrenMap as well, but that parent is never reached from a root
                    // under GObject.
                    CreateParentChildMap(TargetCommonTypes.GObjectQualifiedName, className);
                }
            }
        }

        /// <summary>
        /// Follows starting class - parent class links to build a stack of ancestors
        /// </summary>
        private async Task<Stack<QualifiedName>> GetAncestorClassesInTopDownOrderAsync()
        {
            var result = new Stack<QualifiedName> { };
            var visitedClasses = new HashSet<QualifiedName> { };

            // Find class ancestors
            QualifiedName parentClassName;
            // Pushing from the starting class upward leaves the topmost ancestor on top of the
            // stack, so enumeration runs top-down. For example, with a starting class C, C's
            // parent B and B's parent A, the order is A, B, C.
            for (var className = _startingClassName;
                !className.IsEmpty;
                className = parentClassName)
            {
                result.Push(className);
                // The visited check ends the walk if a parent loop leads back to a class already
                // seen, which stops it from looping forever.
                if (!_childToParentMap.TryGetValue(className, out parentClassName) || visitedClasses.Contains(className))
                {
                    return result;
                }
                visitedClasses.Add(className);
            }

            return result;
        }

        private async Task<ClassHierarchyNode> BuildClassHierarchyNodeRecursiveAsync(
            QualifiedName className,
            HashSet<QualifiedName> visitedClasses,
            bool isBelowStartingClass)
        {
            visitedClasses.Add(className);

            // Build children nodes recursively
            var children = new List<ClassHierarchyNode>();
            foreach (var childName in GetChildren(className))
            {
                if (!visitedClasses.Contains(childName))
                {
                    // Children are built before their parent, so a subclass can claim
                    // _startingNode before the starting class's own node is built.
                    var childNode = await BuildClassHierarchyNodeRecursiveAsync(childName, visitedClasses, isBelowStartingClass: className == _startingClassName || isBelowStartingClass);
                    children.Add(childNode);
                }
            }

            // build this node
            var isSelectable = await _isClassAccessibleAsync(className, isBelowStartingClass);
            var node = new ClassHierarchyNode(
                className,
                IsAddonClass(className) ? ClassSite.Addon : ClassSite.Project,
                isSelectable,
                children);

            // A node matching the selected class name always replaces the current starting node;
            // other candidates are covered in CanSetAsStartingNode.
            if (CanSetAsStartingNode(node, isBelowStartingClass))
            {
                _startingNode = node;
            }

            return node;
        }

        private async Task TryInitializeCacheServicesAsync(IEnumerable<BasicCacheService> cacheServices)
        {
            foreach (var cacheService in cacheServices)
            {
                await cacheService.TryInitializeAsync();
            }
        }

        private Task RebuildClassHierarchyTreeAsync()
        {
            // The maps are cleared first, so the rebuild does not keep relationships left over
            // from the partial first pass.
            _nameToEnvoyMap.Clear();
            _childToParentMap.Clear();
            _parentToChildrenMap.Clear();
            _startingNode = null;
            return BuildClassHierarchyAsync();
        }

        private IEnumerable<QualifiedName> GetChildren(QualifiedName parentName)
        {
            if (!_parentToChildrenMap.TryGetValue(parentName, out var children))
            {
                return Enumerable.Empty<QualifiedName>();
            }

            return children;
        }

        private bool IsAddonClass(QualifiedName className)
        {
            return _nameToEnvoyMap.TryGetValue(className, out var associatedEnvoy)
                   && associatedEnvoy.IsAssociatedWithByReferenceRoot();
        }

        private bool CanSetAsStartingNode(ClassHierarchyNode classNode, bool isBelowStartingClass)
        {
            // datatype is selectable when selectedClassName is not empty & it's a match
            if (_selectedClassName == classNode.ClassName)
            {
                return true;
            }

            // check if class is "selectable", meaning it is a candidate for being the starting node. Shortlist all selectable
            // nodes that are the starting class. Otherwise, if all these nodes are below the starting class, pick the 
            // closest one to the starting node. These shortlist rules are invoked by the `isBelowStartingClass` param
            return classNode.IsSelectable && (classNode.ClassName == _startingClassName || (!isBelowStartingClass && _startingNode == null));
        }
    }
}
