using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A node that gets or sets members of an instance or of a static type.
    /// </summary>
    public sealed class PropertyNode : Node, IPropertyNode
    {
        #region Fields/Constructors
        /// <summary>
        /// Stays null until the first item is added; PropertyItemsList creates it on demand.
        /// </summary>
        private List<PropertyItemTerminalWrapper> _items;
        private List<DfirDependency> _dependencies;
        private PropertyNodeInstance _instance;
        private bool _hasErrorTerminals;
        private bool _hasSubItemTerminal;
        /// <summary>
        /// Null means not yet computed; it is reset whenever an item is added through a terminal,
        /// so Action is recomputed on the next read.
        /// </summary>
        private NIFieldAccessPolicies? _actionCache; // Cache the action because it can change as items go out of scope.

        private PropertyNode(
            Diagram parentDiagram,
            PropertyNodeInstance instance,
            bool hasErrorTerminals,
            bool hasSubItemTerminal,
            IEnumerable<DfirDependency> dependencies)
            : base(parentDiagram, dependencies)
        {
            // Sentinel values so that assigning Instance below applies its mode and type.
            _instance.Mode = (PropertyNodeMode)Int32.MaxValue;
            _instance.Type = SolvaNia.Void;
            // Must come before the error and sub-item terminals are added, because their indices
            // depend on whether the instance terminals exist.
            Instance = instance;

            CallingScopeDeclaringType = NationalInstruments.Compiler.DeclaringTypeHelper.GetDeclaringType(parentDiagram.DfirRoot);
            CallingScopeName = parentDiagram.DfirRoot.Name.SourceName;

            HasErrorTerminals = hasErrorTerminals;
            // The sub-item terminal goes after the error terminals, so this order keeps
            // SubItemTerminalIndex pointing at the right slot.
            HasSubItemTerminal = hasSubItemTerminal;

            PullInstanceTypeFromConnectedTerminal = true;

            // Copies into a new list so that later changes to the caller's sequence do not reach
            // this node.
            _dependencies = dependencies?.ToList();

            if (DfirRoot != null)
            {
                this.AddTypeDependencies();
            }
        }

        private PropertyNode(Diagram newParentDiagram, PropertyNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // False means the copied terminals already exist, so only the flags are copied, with
            // no terminals created and no change events.
            CopyEverythingButPropertyItems(nodeToCopy, false);

            // The copied node's terminals keep the source order, so item k sits at the offset plus
            // k, for example the offset plus 0 for the first item.
            int propertyItemsTerminalOffset = PropertyItemsTerminalOffset;
            foreach (var item in nodeToCopy.PropertyItems)
            {
                CopyPropertyItem(Terminals[propertyItemsTerminalOffset], item);

                ++propertyItemsTerminalOffset;
            }

            if (DfirRoot != null)
            {
                // The root has to learn about the copied dependencies to keep its dependency
                // records in step with its nodes.
                DfirRoot.AddDependencies(this, _dependencies);
            }
        }

        private void CopyEverythingButPropertyItems(PropertyNode nodeToCopy, bool createTerminals)
        {
            // We want to fire set change events when creating terminals. But avoid them when copying terminals.
            if (createTerminals)
            {
                HasErrorTerminals = nodeToCopy.HasErrorTerminals;
                HasSubItemTerminal = nodeToCopy.HasSubItemTerminal;
            }
            else
            {
                _hasErrorTerminals = nodeToCopy._hasErrorTerminals;
                _hasSubItemTerminal = nodeToCopy._hasSubItemTerminal;
                // Assigned without going through Mode, because in this branch the instance
                // terminals are already among the copied terminals.
                HasInstanceTerminals = nodeToCopy.HasInstanceTerminals;
            }

            // Assigning Instance also runs the InstanceDataType and Mode setters, which in the
            // create branch can add or remove instance terminals.
            Instance = new PropertyNodeInstance(nodeToCopy.Instance);
            CallingScopeDeclaringType = nodeToCopy.CallingScopeDeclaringType;
            CallingScopeName = nodeToCopy.CallingScopeName;
            IgnoreErrorsInsideNode = nodeToCopy.IgnoreErrorsInsideNode;
            PullInstanceTypeFromConnectedTerminal = nodeToCopy.PullInstanceTypeFromConnectedTerminal;
            // nodeToCopy's _dependencies is a mutable list that could be modified after this node is created.
            // Since nodes can be mutated, _dependencies must be immutable or copied. Otherwise this node can
            // accumulate dependencies that should not belong, which can eventually result in compile failures.
            // Note that this is not the same as saving off an immutable snapshot of the dependencies. More dependencies
            // can be legitimately added to this node after it is created as compilation progresses.
            _dependencies = nodeToCopy._dependencies?.ToList();
            // This runs in both branches, so source model ids are always taken from nodeToCopy.
            SetSourceModelIds(nodeToCopy);
            UseFullSourceModelId = nodeToCopy.UseFullSourceModelId;
        }

        /// <summary>
        /// Creates a new <see cref="PropertyNode"/> within the given diagram.
        /// </summary>
        /// <param name="parentDiagram">The <see cref="Diagram"/> in which this <see cref="PropertyNode"/> is being created.</param>
        /// <param name="instance">The <see cref="PropertyNodeInstance"/> that defines this node's instance.</param>
        /// <param name="dependencies">The semantic analysis dependencies of this node, see <see cref="Node.Dependencies"/>.</param>
        /// <returns>A new <see cref="PropertyNode"/>.</returns>
        public static PropertyNode Create(Diagram parentDiagram, PropertyNodeInstance instance, IEnumerable<DfirDependency> dependencies)
        {
            // Error terminals are on by default, and there is no sub-item terminal.
            return Create(parentDiagram, instance, true, dependencies);
        }

        /// <summary>
        /// Creates a new <see cref="PropertyNode"/> within the given diagram.
        /// </summary>
        /// <param name="parentDiagram">The <see cref="Diagram"/> in which this <see cref="PropertyNode"/> is being created.</param>
        /// <param name="instance">The <see cref="PropertyNodeInstance"/>.</param>
        /// <returns>A new <see cref="PropertyNode"/>.</returns>
        public static PropertyNode Create(Diagram parentDiagram, PropertyNodeInstance instance)
        {
            return Create(parentDiagram, instance, true, null);
        }

        /// <summary>
        /// Creates a new <see cref="PropertyNode"/> within the given diagram.
        /// </summary>
        /// <param name="parentDiagram">The <see cref="Diagram"/> in which this <see cref="PropertyNode"/> is being created.</param>
        /// <param name="instance">The <see cref="PropertyNodeInstance"/> that defines this node's instance.</param>
        /// <param name="hasErrorTerminals">False if the node should not have error terminals.</param>
        /// <returns>A new <see cref="PropertyNode"/>.</returns>
        public static PropertyNode Create(Diagram parentDiagram, PropertyNodeInstance instance, bool hasErrorTerminals)
        {
            return Create(parentDiagram, instance, hasErrorTerminals, null);
        }

        /// <summary>
        /// Creates a new node.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram for the <see cref="PropertyNode"/></param>
        /// <param name="instanceDataType">The instance type for this <see cref="PropertyNode"/></param>
        /// <returns>The new node</returns>
        public static PropertyNode Create(Diagram parentDiagram, ValriTor instanceDataType)
        {
            // The calling scope name is stored relative to the target scope; the declaring type
            // comes from the method type of the root.
            var callingScopeName = NationalInstruments.Compiler.DfirExtensionMethods.GetTargetScopeName(parentDiagram.DfirRoot);
            var relativeName = QualifiedName.MakeRelativeQualifiedName(callingScopeName, parentDiagram.DfirRoot.Name.SourceName);
            return Create(parentDiagram, new PropertyNodeInstance(
                instanceDataType, parentDiagram.DfirRoot.MethodType.GetDeclaringType(), relativeName, DefaultPropertyNodeFilterProvider.AllowAnything,
                PropertyNodeMode.InstanceProperties, PropertyNodeSourceModelInfo.None));
        }

        /// <summary>
        /// Creates a new node.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram for the <see cref="PropertyNode"/></param>
        /// <param name="instanceDataType">The instance type for this <see cref="PropertyNode"/></param>
        /// <param name="hasErrorTerminals">False if the node should not have error terminals.</param>
        /// <returns>The new node</returns>
        public static PropertyNode Create(Diagram parentDiagram, ValriTor instanceDataType, bool hasErrorTerminals)
        {
            var callingScopeName = NationalInstruments.Compiler.DfirExtensionMethods.GetTargetScopeName(parentDiagram.DfirRoot);
            var relativeName = QualifiedName.MakeRelativeQualifiedName(callingScopeName, parentDiagram.DfirRoot.Name.SourceName);
            var instance = new PropertyNodeInstance(
                instanceDataType, parentDiagram.DfirRoot.MethodType.GetDeclaringType(), relativeName, DefaultPropertyNodeFilterProvider.AllowAnything,
                PropertyNodeMode.InstanceProperties, PropertyNodeSourceModelInfo.None);
            return Create(parentDiagram, instance, hasErrorTerminals);
        }

        /// <summary>
        /// Creates a new <see cref="PropertyNode"/> within the given diagram.
        /// </summary>
        /// <param name="parentDiagram">The <see cref="Diagram"/> in which this <see cref="PropertyNode"/> is being created.</param>
        /// <param name="instance">The <see cref="PropertyNodeInstance"/> that defines this node's instance.</param>
        /// <param name="hasErrorTerminals">False if the node should not have error terminals.</param>
        /// <param name="hasSubItemTerminal">False if the node should not have subitem terminals.</param>
        /// <param name="dependencies">The semantic analysis dependencies of this node, see <see cref="Node.Dependencies"/>.</param>
        /// <returns>A new <see cref="PropertyNode"/>.</returns>
        public static PropertyNode Create(Diagram parentDiagram, PropertyNodeInstance instance, bool hasErrorTerminals, bool hasSubItemTerminal, IEnumerable<DfirDependency> dependencies)
        {
            return new PropertyNode(parentDiagram, instance, hasErrorTerminals, hasSubItemTerminal, dependencies);
        }

        /// <summary>
        /// Creates a new <see cref="PropertyNode"/> within the given diagram.
        /// </summary>
        /// <param name="parentDiagram">The <see cref="Diagram"/> in which this <see cref="PropertyNode"/> is being created.</param>
        /// <param name="instance">The <see cref="PropertyNodeInstance"/> that defines this node's instance.</param>
        /// <param name="hasErrorTerminals">False if the node should not have error terminals.</param>
        /// <param name="dependencies">The semantic analysis dependencies of this node, see <see cref="Node.Dependencies"/>.</param>
        /// <returns>A new <see cref="PropertyNode"/>.</returns>
        public static PropertyNode Create(Diagram parentDiagram, PropertyNodeInstance instance, bool hasErrorTerminals, IEnumerable<DfirDependency> dependencies)
        {
            return Create(parentDiagram, instance, hasErrorTerminals, false, dependencies);
        }

        /// <summary>Copies Node attributes into a new empty PropertyNode.</summary>
        /// <param name="parentDiagram">The parent diagram.</param>
        /// <returns>A new PropertyNode with the same attributes as this node, but without any terminals.</returns>
        public PropertyNode CopyOnlyNodeAttributes(Diagram parentDiagram)
        {
            // The flags start false so that CopyEverythingButPropertyItems, given true, goes
            // through the setters and creates terminals in index order.
            var newPropertyNode = new PropertyNode(
                parentDiagram,
                Instance,
                false, // hasErrorTerminals
                false, // hasSubItemTerminal
                _dependencies); // dependencies
            newPropertyNode.CopyEverythingButPropertyItems(this, true);
            return newPropertyNode;
        }

        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            var newPropertyNode = new PropertyNode((Diagram)newParentNode, this, copyInfo);

            return newPropertyNode;
        }
        #endregion

        #region Instance Properties

        /// <summary>
        /// Contains all the settings that affect what members are shown in the quickdrop and what types can be connected to the node.
        /// </summary>
        public PropertyNodeInstance Instance
        {
            get
            {
                return _instance;
            }
            set
            {
                // The type is set before the mode, so instance terminals that Mode creates get the
                // new type; _instance is then overwritten as a whole.
                InstanceDataType = value.Type;
                Mode = value.Mode;
                _instance = value;
            }
        }

        /// <summary>
        /// String which represents the sub item filter list of the filter provider.
        /// </summary>
        public string SubItems
        {
            get
            {
                return Instance.FilterProvider.SubItems;
            }
            set
            {
                // Writes into the filter provider shared by this Instance, so every node holding
                // the same provider sees the change.
                Instance.FilterProvider.SubItems = value;
            }
        }

        /// <summary>
        /// Gets an enumerable view the list of <see cref="PropertyItemTerminalWrapper"/>s
        /// in this <see cref="PropertyNode"/>.
        /// </summary>
        public EnumerableView<PropertyItemTerminalWrapper> PropertyItems
        {
            // Built over _items, which may still be null if no item has been added.
            get { return new EnumerableView<PropertyItemTerminalWrapper>(_items); }
        }

        private List<PropertyItemTerminalWrapper> PropertyItemsList
        {
            get { return _items ?? (_items = new List<PropertyItemTerminalWrapper>()); }
        }

        /// <summary>
        /// Gets the offset into Terminals at which all property item terminals are located.
        /// </summary>
        public int PropertyItemsTerminalOffset
        {
            get { return PropertyNodeInterfaceHelpers.PropertyItemsTerminalOffset(this); }
        }

        /// <summary>
        /// Represents the data type of the instance terminals.
        /// </summary>
        public ValriTor InstanceDataType
        {
            get
            {
                // The two instance terminals must always share a type; the setter below keeps them
                // in step.
                if (HasInstanceTerminals)
                {
                    Log.Assert(
                        631065166u,
                        InstanceInTerminal.DataType.Equals(InstanceOutTerminal.DataType), 
                        "Input/output instance terminals data types do not match.");
                }

                return _instance.Type;
            }
            set
            {
                ValriTor oldInstanceDataType = _instance.Type;
                _instance.Type = value;
                if (HasInstanceTerminals)
                {
                    InstanceInTerminal.DataType = value;
                    InstanceOutTerminal.DataType = value;
                }
                // Only notifies on a real change, but the terminal types are written every time.
                if (!oldInstanceDataType.Equals(value))
                {
                    NotifyPropertyChange("InstanceDataType");
                }
            }
        }

        /// <summary>
        /// Represents the declaring type of this node's dataflow scope, e.g. of the definition of the user code
        /// containing this node.
        /// </summary>
        public ValriTor CallingScopeDeclaringType { get; private set; }

        /// <summary>
        /// Represents the name of the method in which this node resides.
        /// </summary>
        public QualifiedName CallingScopeName { get; private set; }

        /// <summary>
        /// Gets or sets the identifier of the filter provider's filter.
        /// </summary>
        public string FilterIdentifier
        {
            get
            {
                return Instance.FilterProvider.FilterIdentifier;
            }
            set
            {
                Instance.FilterProvider.FilterIdentifier = value;
            }
        }
        #endregion

        #region Terminal Properties/Methods
        /// <summary>
        /// Terminal layout: instance in and out at 0 and 1 when present, then error in and out,
        /// then the sub-item terminal, then property items.
        /// </summary>
        int InstanceInTerminalIndex
        {
            get
            {
                if (!HasInstanceTerminals)
                {
                    throw new InvalidOperationException();
                }
                return 0;
            }
        }

        int InstanceOutTerminalIndex
        {
            get
            {
                if (!HasInstanceTerminals)
                {
                    throw new InvalidOperationException();
                }
                return 1;
            }
        }

        /// <summary>
        /// Gets the index of the ErrorIn terminal within the collection of terminals for this node. <see cref="NationalInstruments.Dfir.Node.Terminals"/>
        /// </summary>
        int ErrorInTerminalIndex
        {
            get
            {
                if (!HasErrorTerminals)
                {
                    throw new InvalidOperationException();
                }

                // Without instance terminals, the error terminals move down to 0 and 1.
                if (!HasInstanceTerminals)
                {
                    return 0;
                }

                return 2;
            }
        }

        /// <summary>
        /// Gets the index of the ErrorOut terminal within the collection of terminals for this node. <see cref="NationalInstruments.Dfir.Node.Terminals"/>
        /// </summary>
        int ErrorOutTerminalIndex
        {
            get
            {
                if (!HasErrorTerminals)
                {
                    throw new InvalidOperationException();
                }

                if (!HasInstanceTerminals)
                {
                    return 1;
                }

                return 3;
            }
        }
        /// <summary>
        /// Gets the index of the SubItem terminal within the collection of terminals for this node.
        /// </summary>
        int SubItemTerminalIndex
        {
            get
            {
                if (!HasSubItemTerminal)
                {
                    throw new InvalidOperationException();
                }

                // Counts the slots in front of it, for example 4 when both instance and error
                // terminals exist and 0 when neither does.
                return (HasInstanceTerminals ? 2 : 0) + (HasErrorTerminals ? 2 : 0);
            }
        }

        /// <summary>
        /// Indicates whether this node has instance terminals.
        /// </summary>
        public bool HasInstanceTerminals { get; private set; }

        /// <summary>
        /// Indicates whether this node has an instance in terminal.
        /// </summary>
        public bool HasInstanceInTerminal
        {
            get
            {
                return HasInstanceTerminals;
            }
        }

        /// <summary>
        /// Indicates whether this node has an instance out terminal.
        /// </summary>
        public bool HasInstanceOutTerminal
        {
            get
            {
                return HasInstanceTerminals;
            }
        }

        /// <summary>
        /// Gets the instance in terminal if it exists; returns null otherwise.
        /// </summary>
        public Terminal InstanceInTerminal
        {
            get
            {
                if (!HasInstanceInTerminal)
                {
                    return null;
                }

                return Terminals[InstanceInTerminalIndex];
            }
        }

        /// <summary>
        /// Gets the instance out terminal if it exists; returns null otherwise.
        /// </summary>
        public Terminal InstanceOutTerminal
        {
            get
            {
                if (!HasInstanceOutTerminal)
                {
                    return null;
                }

                return Terminals[InstanceOutTerminalIndex];
            }
        }

        /// <summary>
        /// Indicates whether this node has error terminals.
        /// </summary>
        public bool HasErrorTerminals
        {
            get
            {
                return _hasErrorTerminals;
            }
            // Setting the same value again does nothing, so terminals are never duplicated.
            set
            {
                if (_hasErrorTerminals == value)
                {
                    return;
                }

                if (value)
                {
                    // The flag is set before creating the terminals because the index getters
                    // throw while it is false.
                    _hasErrorTerminals = true;
                    CreateTerminalAtIndex(
                        Direction.Input,
                        SolvaNia.Error,
                        ErrorInTerminalIndex,
                        "#ei");
                    CreateTerminalAtIndex(
                        Direction.Output,
                        SolvaNia.Error,
                        ErrorOutTerminalIndex,
                        "#eo");
                }
                else
                {
                    // Out is removed before in; the flag is cleared only after removal because the
                    // terminal getters return null once it is false.
                    ErrorOutTerminal.RemoveFromNode();
                    ErrorInTerminal.RemoveFromNode();
                    _hasErrorTerminals = false;
                }
            }
        }

        /// <summary>
        /// Indicates whether this node has a SubItem terminal.
        /// </summary>
        public bool HasSubItemTerminal
        {
            get
            {
                return _hasSubItemTerminal;
            }
            set
            {
                // The terminal type is worked out from the current filter of the instance type
                // when the terminal is added.
                ToggleHasSubItemTerminal(value, PropertyNodeSemanticAnalysis.DetermineSubItemTerminalType(Instance.FilterProvider.GetFilter(Instance.Type)));
            }
        }

        /// <summary>
        /// Adds or removes the SubItem terminal, using the given type when adding it.
        /// </summary>
        public void ToggleHasSubItemTerminal(bool hasSubItemTerminal, ValriTor terminalType)
        {
            if (_hasSubItemTerminal == hasSubItemTerminal)
            {
                return;
            }

            if (hasSubItemTerminal)
            {
                // Set first so that SubItemTerminalIndex does not throw while the terminal is
                // being created.
                _hasSubItemTerminal = true;
                CreateTerminalAtIndex(
                    Direction.Input,
                    terminalType,
                    SubItemTerminalIndex,
                    "#si");
            }
            else
            {
                SubItemTerminal.RemoveFromNode();
                _hasSubItemTerminal = false;
            }
        }

        /// <summary>
        /// Gets the error-in <see cref="Terminal"/> for this node if one exists: otherwise returns null.
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get
            {
                if (!HasErrorTerminals)
                {
                    return null;
                }

                return Terminals[ErrorInTerminalIndex];
            }
        }

        /// <summary>
        /// Gets the error-out <see cref="Terminal"/> for this node if one exists: otherwise returns null.
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get
            {
                if (!HasErrorTerminals)
                {
                    return null;
                }

                return Terminals[ErrorOutTerminalIndex];
            }
        }

        /// <summary>
        /// Gets the SubItem <see cref="Terminal"/> for this node if one exists: otherwise returns null.
        /// </summary>
        public Terminal SubItemTerminal
        {
            get
            {
                if (!HasSubItemTerminal)
                {
                    return null;
                }

                return Terminals[SubItemTerminalIndex];
            }
        }
        #endregion

        #region Misc Properties

        /// <summary>
        /// Indicates the node is inside another node that is ignoring the error chain.
        /// </summary>
        public bool IgnoreErrorsInsideNode { get; set; }

        /// <summary>
        /// Indicates whether this node is a placeholder.
        /// </summary>
        public bool IsPlaceholder { get; set; }

        /// <summary>
        /// Whether this node's terminal types
        /// are adapted to the input instance terminal types.
        /// </summary>
        public bool AdaptPropertiesToType { get; set; }

        /// <summary>
        /// Determines if the node is getting/setting on an instance or static type.
        /// </summary>
        public PropertyNodeMode Mode
        {
            get
            {
                return Instance.Mode;
            }
            set
            {
                // Returning early on the same mode is what makes the sentinel in the constructor
                // necessary.
                if (_instance.Mode == value)
                {
                    return;
                }

                this._instance.Mode = value;

                switch (this._instance.Mode)
                {
                    case PropertyNodeMode.InstanceProperties:
                        if (!HasInstanceTerminals)
                        {
                            HasInstanceTerminals = true;
                            // The instance in terminal must be created before instance out so that
                            // both land at indices 0 and 1.
                            CreateTerminalAtIndex(
                                Direction.Input,
                                Instance.Type,
                                InstanceInTerminalIndex,
                                "instance in");
                            CreateTerminalAtIndex(
                                Direction.Output,
                                Instance.Type,
                                InstanceOutTerminalIndex,
                                "instance out");
                        }
                        break;
                    case PropertyNodeMode.SharedProperties:
                        if (HasInstanceTerminals)
                        {
                            InstanceOutTerminal.RemoveFromNode();
                            InstanceInTerminal.RemoveFromNode();
                            HasInstanceTerminals = false;
                        }
                        break;
                    default:
                        // Any value other than the two known modes throws, and this happens after
                        // _instance.Mode has already been overwritten.
                        throw new ArgumentOutOfRangeException(nameof(value));
                }
            }
        }

        /// <summary>
        /// Determines whether PropertyNode uses its own instance type or the
        /// connected terminal type.
        /// </summary>
        public bool PullInstanceTypeFromConnectedTerminal { get; set; }

        /// <summary>
        /// Whether the node's instance type should be defined by an associated node.
        /// Always false for this node.
        /// </summary>
        public bool InstanceTypeDefinedByAssociatedNode => false;
        #endregion

        #region Methods & Properties
        /// <summary>
        /// Gets the access method of this node, computed from its property items.
        /// </summary>
        public NIFieldAccessPolicies Action
        {
            get
            {
                if (!_actionCache.HasValue)
                {
                    // Computed lazily from the items; only adding an item through a terminal
                    // clears the cache.
                    _actionCache = PropertyNodeInterfaceHelpers.ComputeAction(this);
                }
                return _actionCache.Value;
            }
        }

        /// <summary>
        /// Adds a property item from a path.
        /// </summary>
        /// <param name="action">The action of the node and created terminal</param>
        /// <param name="dataType">The data type of this item</param>
        /// <param name="path">The path for the item</param>
        public PropertyItemTerminalWrapper AddPropertyItem(NIFieldAccessPolicies action, ValriTor dataType, params string[] path)
        {
            return AddPropertyItem(action, dataType, new PropertyPath(path));
        }

        /// <summary>
        /// Adds a property item from a path.
        /// </summary>
        /// <param name="action">The action of the node and created terminal</param>
        /// <param name="dataType">The data type of this item</param>
        /// <param name="path">The path for the item</param>
        public PropertyItemTerminalWrapper AddPropertyItem(NIFieldAccessPolicies action, ValriTor dataType, PropertyPath path)
        {
            return AddPropertyItem(action, dataType, new PropertyItem(path));
        }

        /// <summary>
        /// Adds a property item on a new terminal
        /// </summary>
        /// <param name="action">The action of the node and created terminal</param>
        /// <param name="dataType">The data type of this item</param>
        /// <param name="property">The property to add</param>
        public PropertyItemTerminalWrapper AddPropertyItem(NIFieldAccessPolicies action, ValriTor dataType, PropertyItem property)
        {
            var direction = GetPropertyItemDirectionFromAction(action);
            // The terminal is appended to the end of Terminals; its direction follows the action.
            var newTerminal = CreateTerminal(direction, dataType);

            //Add to existing terminal.
            return AddPropertyItem(action, newTerminal, property);
        }

        /// <summary>
        /// Adds a property item from a path.
        /// </summary>
        /// <param name="action">The action of the node and created terminal</param>
        /// <param name="existingTerminal">The existing terminal</param>
        /// <param name="path">The path for the item</param>
        private PropertyItemTerminalWrapper AddPropertyItem(NIFieldAccessPolicies action, Terminal existingTerminal, PropertyPath path)
        {
            return AddPropertyItem(action, existingTerminal, new PropertyItem(path));
        }

        /// <summary>
        /// Adds a property item on an existing terminal
        /// </summary>
        /// <param name="action">The action of the node and created terminal</param>
        /// <param name="existingTerminal">The existing terminal</param>
        /// <param name="property">The property to add</param>
        public PropertyItemTerminalWrapper AddPropertyItem(NIFieldAccessPolicies action, Terminal existingTerminal, PropertyItem property)
        {
            Log.Assert(
                1988403620u,
                existingTerminal.Direction == Direction.Input || existingTerminal.Direction == Direction.Output,
                "Property item terminals must be either input or output.");

            // The label starts with the terminal's index, for example "[4]a.b" for the fifth
            // terminal.
            string newLabel = "[" +
                ListHelper.IndexOf(Terminals, existingTerminal) +
                "]" +
                property.Path;

            existingTerminal.Identifier = newLabel;

            var newPropertyItem = new PropertyItemTerminalWrapper(this, property, existingTerminal, action);
            _actionCache = null;
            return AddPropertyItem(newPropertyItem);
        }

        /// <summary>
        /// Adds the given property item terminal to this node at the end of the current set of property items.
        /// </summary>
        /// <param name="newPropertyItem">The new property item.</param>
        /// <returns>The property item that was passed in.</returns>
        private PropertyItemTerminalWrapper AddPropertyItem(PropertyItemTerminalWrapper newPropertyItem)
        {
            PropertyItemsList.Add(newPropertyItem);
            NotifyPropertyChange("PropertyItems");

            return newPropertyItem;
        }

        public PropertyItemTerminalWrapper CopyPropertyItem(PropertyItemTerminalWrapper itemToCopy)
        {
            // Terminals.Count is read before CreateTerminal, which is the index the new terminal
            // will get if it is appended at the end.
            var newLabel = $"[{Terminals.Count}]{itemToCopy.Property.Path}";

            //Create the new terminal and label it
            var newTerminal = CreateTerminal(
                GetPropertyItemDirectionFromAction(itemToCopy.Action),
                itemToCopy.Terminal.DataType,
                newLabel);

            //Add to existing terminal.
            PropertyItemTerminalWrapper newItem = CopyPropertyItem(newTerminal, itemToCopy);
            return newItem;
        }

        private PropertyItemTerminalWrapper CopyPropertyItem(Terminal existingTerminal, PropertyItemTerminalWrapper itemToCopy)
        {
            var newPropertyItem = PropertyItemTerminalWrapper.Copy(this, itemToCopy, existingTerminal);
            _actionCache = null;
            return AddPropertyItem(newPropertyItem);
        }

        /// <summary>
        /// Determines the appropriate direction for a property item based on the access being performed.
        /// </summary>
        /// <param name="action">The property access being performed.</param>
        /// <returns>The appropriate terminal direction.</returns>
        private static Direction GetPropertyItemDirectionFromAction(NIFieldAccessPolicies action)
        {
            switch (action)
            {
                // Writes take a value in; reads, and read-write, produce a value out.
                case NIFieldAccessPolicies.WriteOnly:
                    return Direction.Input;

                case NIFieldAccessPolicies.ReadOnly:
                case NIFieldAccessPolicies.ReadWrite:
                    return Direction.Output;
                default:
                    // Any other policy throws, so no terminal is created for it.
                    throw new InvalidOperationException("Invalid FieldAccessPolicy");
            }
        }

        /// <summary>
        /// Adds dependencies to this node and updates the root diagram to maintain its invariants.
        /// </summary>
        /// <param name="dependencies">The dependencies to be added.</param>
        public void AddDependencies(IEnumerable<DfirDependency> dependencies)
        {
            void AllocateDependencies()
            {
                // The list may be null after ClearDependencies or when the node was built without
                // dependencies.
                if (_dependencies == null)
                {
                    _dependencies = new List<DfirDependency>();
                }
            }

            AllocateDependencies();

            foreach (var dependency in dependencies)
            {
                _dependencies.Add(dependency);
            }

            // Needs a DfirRoot; the sequence is enumerated twice, once here and once above.
            DfirRoot.AddDependencies(this, dependencies);
        }

        /// <summary>
        /// Clears the dependencies for this node and updates the root diagram to maintain its invariants.
        /// </summary>
        internal void ClearDependencies()
        {
            // The root is updated first, while this node still reports its old dependencies.
            DfirRoot.UpdateOrRemoveDependencies(this);
            _dependencies = null;
        }

        /// <summary>
        /// <see cref="Node.Dependencies"/>
        /// </summary>
        public override IEnumerable<DfirDependency> Dependencies
        {
            get
            {
                var dependencies = _dependencies;
                return (dependencies != null) ? dependencies : Enumerable.Empty<DfirDependency>();
            }
        }

        /// <summary>
        /// Nodes on value types have default runtime behavior; all others yield, have side effects and rely on runtime state.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get
            {
                // Value-type instances report default behavior; every other instance type gets the
                // full set of yielding, side-effect and runtime-state flags.
                if (InstanceDataType.IsValueType())
                {
                    return RuntimeBehaviorFlags.Default;
                }
                return (RuntimeBehaviorFlags.IsYielding |
                    RuntimeBehaviorFlags.CausesRuntimeSideEffects |
                    RuntimeBehaviorFlags.CausesDfirRootInvariantSideEffects |
                    RuntimeBehaviorFlags.ReliesOnRuntimeState |
                    RuntimeBehaviorFlags.ReliesOnDfirRootInvariantState);
            }
        }

        /// <summary>
        /// Property nodes are functionally equivalent if the base node and the shared property node fields are equivalent,
        /// and they agree on ignoring errors and on the property item terminal offset.
        /// </summary>
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
            {
                return false;
            }

            // The cast relies on the base check having already made sure that compareAgainst is a
            // PropertyNode.
            var propertyNode = (PropertyNode)compareAgainst;

            if (!PropertyNodeInterfaceHelpers.PropertyNodeInterfaceFieldsFunctionallyEquivalent(this, propertyNode))
            {
                return false;
            }

            return IgnoreErrorsInsideNode == propertyNode.IgnoreErrorsInsideNode &&
                PropertyItemsTerminalOffset == propertyNode.PropertyItemsTerminalOffset;
        }

        /// <summary>
        /// Accepts visits from visitor objects that implement INodeVisitor.
        /// </summary>
        /// <param name="visitor">The visitor to accept.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitPropertyNode(this);
        }

        /// <summary>
        /// Accepts visits from visitor objects that implement INodeVisitor.
        /// </summary>
        /// <param name="visitor">The visitor to accept.</param>
        public override Task AcceptVisitorAsync(INodeVisitor visitor)
        {
            return visitor.VisitPropertyNodeAsync(this);
        }
        #endregion

        public ValriTor? ValidateInstanceType(ValriTor instanceType)
        {
            return null;
        }
    }
}
