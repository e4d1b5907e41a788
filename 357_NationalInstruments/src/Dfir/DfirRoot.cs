using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Represents the root node of a DFIR.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("DfirRoot: Name={UnencodedFullyQualifiedNameWithInfoString}, Reentrancy={Reentrancy}")]
    [System.Diagnostics.DebuggerTypeProxy(typeof(DfirRootDebuggerTypeProxy))]
    public sealed class DfirRoot : Structure
    {
        #region Constructors

        private DfirRoot()
            : base(null)
        {
            // Assigning Empty is ignored by the Name setter, so a new root starts with no compile
            // specification until Create or SetTarget supplies one.
            Name = CompilableDefinitionName.Empty;
            // Node ids start at 1 and the block diagram takes id 1 below; the other counters start
            // at 0.
            _nextNodeUniqueId = 1;
            _nextTerminalUniqueId = 0;
            _nextDataItemUniqueId = 0;
            _nextNonDiagramNodeUniqueId = 0;

            AttributeDictionary = new AttributeDictionary();

            // The block diagram must get its id after the counters are set, so it is always the
            // first node id handed out.
            BlockDiagram.UniqueId = GetNextUniqueId();

            RuntimeType = DfirRootRuntimeType.FunctionType;
            EnableNotificationOnChange = true;
        }

        /// <summary>
        /// Copy constructor used only by Copy. Node ids restart at 1 for the new root, while the
        /// terminal, data item and non-diagram counters keep their default of 0.
        /// EnableNotificationOnChange stays false here; Copy turns it on only once the whole graph
        /// has been cloned.
        /// </summary>
        private DfirRoot(DfirRoot viToCopy, NodeCopyInfo copyInfo, CompileSpecification compileSpecification)
            : base(null, viToCopy, copyInfo)
        {
            _nextNodeUniqueId = 1;
            AttributeDictionary = new AttributeDictionary();
            CompileSpecification = compileSpecification;

            Reentrancy = viToCopy.Reentrancy;
            InlineIntoCaller = viToCopy.InlineIntoCaller;
            RuntimeType = viToCopy.RuntimeType;
            // Each data item clones itself into this new root, presumably registering through
            // AssociateDataItem, so DataItems is filled before the diagrams are cloned.
            foreach (var dataItem in viToCopy.DataItems)
            {
                dataItem.Clone(this, copyInfo);
            }
        }

        /// <summary>
        /// Creates a new instance of <see cref="DfirRoot"/>.
        /// </summary>
        /// <returns>the dfir root.</returns>
        public static DfirRoot Create()
        {
            return new DfirRoot();
        }

        /// <summary>
        /// Creates a new instance of <see cref="DfirRoot"/> given a name.
        /// </summary>
        /// <param name="name">The name to use for the Dfir root</param>
        /// <returns>The dfir root.</returns>
        public static DfirRoot Create(CompilableDefinitionName name)
        {
            DfirRoot retval = new DfirRoot();

            retval.Name = name;
            return retval;
        }

        /// <summary>
        /// Creates a new instance of <see cref="DfirRoot"/> given a <see cref="CompileSpecification"/>.
        /// </summary>
        /// <param name="compileSpecification">The compile specification</param>
        /// <returns>The dfir root</returns>
        public static DfirRoot Create(CompileSpecification compileSpecification)
        {
            DfirRoot retval = new DfirRoot();

            retval.CompileSpecification = compileSpecification;
            return retval;
        }

        #endregion Constructors

        /// <summary>
        /// Gets the attribute dictionary of this DFIR.
        /// </summary>
        internal AttributeDictionary AttributeDictionary
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether notifications are raised on change.
        /// </summary>
        public bool EnableNotificationOnChange
        {
            get;
            set;
        }

        /// <summary>
        /// Gets an <see cref="IEnumerable{T}"/> of all the nodes in the DFIR including the root, the block diagram.
        /// </summary>
        /// <returns>an <see cref="IEnumerable{T}"/> of nodes in the DFIR</returns>
        public IEnumerable<Node> GetAllNodesIncludingSelf()
        {
            yield return this;
            yield return BlockDiagram;
            var blockDiagramNodes = BlockDiagram.GetAllNodes();
            foreach (var node in blockDiagramNodes)
            {
                yield return node;
            }
        }

        /// <summary>
        /// Gets all the <see cref="NonDiagramNode"/>s in <see cref="NonDiagramGraph"/>.
        /// </summary>
        /// <returns>IEnumerable{NonDiagramNode}.</returns>
        public IEnumerable<NonDiagramNode> GetAllNonDiagramNodes()
        {
            if (NonDiagramGraph == null)
            {
                return Enumerable.Empty<NonDiagramNode>();
            }

            // The graph's root node comes first, then its descendants; this is empty when there is
            // no graph.
            return NonDiagramGraph.ToEnumerable().Concat(NonDiagramGraph.EnumerateDescendants());
        }

        /// <summary>
        /// Gets all <see cref="Node"/>s in this DFIR, including self and <see cref="NonDiagramGraph"/>.
        /// </summary>
        /// <returns>IEnumerable{DfirElement}.</returns>
        public IEnumerable<DfirElement> GetAllNodesIncludingSelfAndNonDiagramNodes()
        {
            // Nodes from the diagrams come before non-diagram nodes.
            return GetAllNodesIncludingSelf().OfType<DfirElement>().Concat(GetAllNonDiagramNodes());
        }

        /// <summary>
        /// Calls the visitor callback that corresponds to this type.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitDfirRoot(this);
        }

        /// <summary>
        /// Calls the visitor async callback that corresponds to this type.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        /// <returns>task representing the asynchronous operation.</returns>
        public override Task AcceptVisitorAsync(INodeVisitor visitor)
        {
            return visitor.VisitDfirRootAsync(this);
        }

        internal void AssociateDataItem(DataItem dataItem)
        {
            Verifier.VerifyArgumentIsNotNull(dataItem, "dataItem");
            DataItemList.Add(dataItem);
        }

        internal void DisassociateDataItem(DataItem dataItem)
        {
            // Returning before the argument check means a null item is accepted silently while no
            // data item has been added yet.
            if (_dataItems == null)
            {
                // The item was never added in the first place, so we can skip the remove
                return;
            }

            Verifier.VerifyArgumentIsNotNull(dataItem, "dataItem");
            DataItemList.Remove(dataItem);
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // It'll never be possible to copy the DfirRoot since we don't allow reparenting and there is only one DfirRoot per Dfir->We should never need to copy the DfirRoot.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Creates an attribute token.
        /// </summary>
        /// <typeparam name="T">the type of attribute.</typeparam>
        /// <returns>the attribute token.</returns>
        public AttributeToken<T> CreateAttributeToken<T>() where T : new()
        {
            // An unnamed descriptor gives a token that cannot be found again through the named
            // lookups.
            return new AttributeToken<T>(this, new AttributeDescriptor(null, false));
        }

        /// <summary>
        /// Creates an attribute token.
        /// </summary>
        /// <typeparam name="T">the type of attribute.</typeparam>
        /// <param name="descriptor">the attribute desriptor.</param>
        /// <returns>the attribute token.</returns>
        public AttributeToken<T> CreateAttributeToken<T>(AttributeDescriptor descriptor) where T : new()
        {
            return new AttributeToken<T>(this, descriptor);
        }

        /// <summary>
        /// create a data item.
        /// </summary>
        /// <param name="name">Name of the resulting data item.</param>
        /// <param name="dataType">DataType of the resulting data item.</param>
        /// <returns>the data item.</returns>
        public DataItem CreateDataItem(string name, ValriTor dataType)
        {
            return CreateDataItem(name, dataType, null);
        }

        /// <summary>
        /// create a data item.
        /// </summary>
        /// <param name="name">Name of the resulting data item.</param>
        /// <param name="dataType">DataType of the resulting data item.</param>
        /// <param name="defaultValue">the default value for the data item</param>
        /// <returns>the data item.</returns>
        public DataItem CreateDataItem(string name, ValriTor dataType, object defaultValue)
        {
            // Shared defaults: no type adaptation, buffer size 0, not latched and no bindings.
            return CreateDataItem(name, dataType, defaultValue, false, 0, false, new DataItemBindingInfo[0]);
        }

        /// <summary>
        /// create a data item.
        /// </summary>
        /// <param name="name">name of the newly created data item.</param>
        /// <param name="dataType">data type of the newly created data item.</param>
        /// <param name="defaultValue">the default value for the data item.</param>
        /// <param name="adaptToType">flag to indicate whether data item should reparent itself according to its enclosing diagram's visits.</param>
        /// <returns>the data item.</returns>
        public DataItem CreateDataItem(string name, ValriTor dataType, object defaultValue, bool adaptToType)
        {
            return CreateDataItem(name, dataType, defaultValue, adaptToType, 0, false, new DataItemBindingInfo[0]);
        }

        /// <summary>
        /// Creates a data item.
        /// </summary>
        /// <param name="name">name of the newly created data item.</param>
        /// <param name="dataType">data type of the newly created data item.</param>
        /// <param name="defaultValue">the default value for the data item.</param>
        /// <param name="inputConnectorPaneRule">Input Connector Pane Rule</param>
        /// <param name="outputConnectorPaneRule">Output Connector Pane Rule</param>
        /// <param name="connectorPaneIndex">Index of connector pane this data item belongs to</param>
        /// <returns>the added <see cref="DataItem"/></returns>
        public DataItem CreateDataItem(string name, ValriTor dataType, object defaultValue, NIParameterPassingRule inputConnectorPaneRule, NIParameterPassingRule outputConnectorPaneRule, int connectorPaneIndex)
        {
            return CreateDataItem(name, dataType, defaultValue, false, 0, false, new DataItemBindingInfo[0], inputConnectorPaneRule, outputConnectorPaneRule, connectorPaneIndex);
        }

        /// <summary>
        /// create a data item.
        /// </summary>
        /// <param name="name">name of the newly created data item.</param>
        /// <param name="dataType">data type of the newly created data item.</param>
        /// <param name="defaultValue">the default value for the data item.</param>
        /// <param name="adaptToType">flag to indicate whether data item should reparent itself according to its enclosing diagram's visits.</param>
        /// <param name="bufferSize">Size of the buffer, if the data item is data buffered</param>
        /// <param name="isLatched">Flag indicating if the data item is latched (pointer or value)</param>
        /// <param name="bindingInfo">The binding info for the data item.</param>
        /// <returns>the data item.</returns>
        public DataItem CreateDataItem(string name, ValriTor dataType, object defaultValue, bool adaptToType, int bufferSize, bool isLatched, IList<DataItemBindingInfo> bindingInfo)
        {
            // Inference-needed passing rules and connector pane index -1 are used when no
            // connector pane position is given.
            return CreateDataItem(name, dataType, defaultValue, adaptToType, bufferSize, isLatched, bindingInfo, NIParameterPassingRule.InferenceNeeded, NIParameterPassingRule.InferenceNeeded, -1);
        }

        /// <summary>
        /// create a data item.
        /// </summary>
        /// <param name="name">name of the newly created data item.</param>
        /// <param name="dataType">data type of the newly created data item.</param>
        /// <param name="defaultValue">the default value for the data item.</param>
        /// <param name="adaptToType">flag to indicate whether data item should reparent itself according to its enclosing diagram's visits.</param>
        /// <param name="bufferSize">Size of the buffer, if the data item is data buffered</param>
        /// <param name="isLatched">Flag indicating if the data item is latched (pointer or value)</param>
        /// <param name="bindingInfo">The binding info for the data item.</param>
        /// <param name="dependencies"> The set of dependencies used to create this item</param>
        /// <returns>the data item.</returns>
        public DataItem CreateDataItem(string name, ValriTor dataType, object defaultValue, bool adaptToType, int bufferSize, bool isLatched, IList<DataItemBindingInfo> bindingInfo, IEnumerable<DfirDependency> dependencies)
        {
            return CreateDataItem(name, dataType, defaultValue, adaptToType, bufferSize, isLatched, bindingInfo, NIParameterPassingRule.InferenceNeeded, NIParameterPassingRule.InferenceNeeded, -1, name, dependencies);
        }

        /// <summary>
        /// create a data item.
        /// </summary>
        /// <param name="name">name of the newly created data item.</param>
        /// <param name="dataType">data type of the newly created data item.</param>
        /// <param name="defaultValue">the default value for the data item.</param>
        /// <param name="adaptToType">flag to indicate whether data item should reparent itself according to its enclosing diagram's visits.</param>
        /// <param name="bufferSize">Size of the buffer, if the data item is data buffered</param>
        /// <param name="isLatched">Flag indicating if the data item is latched (pointer or value)</param>
        /// <param name="bindingInfo">The binding info for the data item.</param>
        /// <param name="inputConnectorPaneRule">Input Connector Pane Rule</param>
        /// <param name="outputConnectorPaneRule">Output Connector Pane Rule</param>
        /// <param name="connectorPaneIndex">Index of connector pane this data item belongs to</param>
        /// <returns>The created <see cref="DataItem"/></returns>
        public DataItem CreateDataItem(string name, ValriTor dataType, object defaultValue, bool adaptToType, int bufferSize, bool isLatched, IList<DataItemBindingInfo> bindingInfo, NIParameterPassingRule inputConnectorPaneRule, NIParameterPassingRule outputConnectorPaneRule, int connectorPaneIndex)
        {
            // The connector pane name defaults to the data item name.
            return CreateDataItem(name, dataType, defaultValue, adaptToType, bufferSize, isLatched, bindingInfo, inputConnectorPaneRule, outputConnectorPaneRule, connectorPaneIndex, name);
        }

        /// <summary>
        /// create a data item.
        /// </summary>
        /// <param name="name">name of the newly created data item.</param>
        /// <param name="dataType">data type of the newly created data item.</param>
        /// <param name="defaultValue">the default value for the data item.</param>
        /// <param name="adaptToType">flag to indicate whether data item should reparent itself according to its enclosing diagram's visits.</param>
        /// <param name="bufferSize">Size of the buffer, if the data item is data buffered</param>
        /// <param name="isLatched">Flag indicating if the data item is latched (pointer or value)</param>
        /// <param name="bindingInfo">The binding info for the data item.</param>
        /// <param name="inputConnectorPaneRule">Input Connector Pane Rule</param>
        /// <param name="outputConnectorPaneRule">Output Connector Pane Rule</param>
        /// <param name="connectorPaneIndex">Index of connector pane this data item belongs to</param>
        /// <param name="connectorPaneName">The name of the data item's connector pane</param>
        /// <returns>The added <see cref="DataItem"/>.</returns>
        public DataItem CreateDataItem(string name, ValriTor dataType, object defaultValue, bool adaptToType, int bufferSize, bool isLatched, IList<DataItemBindingInfo> bindingInfo, NIParameterPassingRule inputConnectorPaneRule, NIParameterPassingRule outputConnectorPaneRule, int connectorPaneIndex, string connectorPaneName)
        {
            return CreateDataItem(name, dataType, defaultValue, adaptToType, bufferSize, isLatched, bindingInfo, inputConnectorPaneRule, outputConnectorPaneRule, connectorPaneIndex, connectorPaneName, Enumerable.Empty<DfirDependency>());
        }

        /// <summary>
        /// Creates a data item.
        /// </summary>
        /// <param name="name">name of the newly created data item.</param>
        /// <param name="dataType">data type of the newly created data item.</param>
        /// <param name="defaultValue">the default value for the data item.</param>
        /// <param name="adaptToType">flag to indicate whether data item should reparent itself according to its enclosing diagram's visits.</param>
        /// <param name="bufferSize">Size of the buffer, if the data item is data buffered</param>
        /// <param name="isLatched">Flag indicating if the data item is latched (pointer or value)</param>
        /// <param name="bindingInfo">The binding info for the data item.</param>
        /// <param name="inputConnectorPaneRule">Input Connector Pane Rule</param>
        /// <param name="outputConnectorPaneRule">Output Connector Pane Rule</param>
        /// <param name="connectorPaneIndex">Index of connector pane this data item belongs to</param>
        /// <param name="connectorPaneName">The name of the data item's connector pane</param>
        /// <param name="accessors">Specifies that this <see cref="DataItem"/> is a property accessor of type <see cref="DataAccessor"/></param>
        /// <returns>The added <see cref="DataItem"/>.</returns>
        public DataItem CreateDataItem(string name, ValriTor dataType, object defaultValue, bool adaptToType, int bufferSize, bool isLatched, IList<DataItemBindingInfo> bindingInfo, NIParameterPassingRule inputConnectorPaneRule, NIParameterPassingRule outputConnectorPaneRule, int connectorPaneIndex, string connectorPaneName, IList<DataAccessor> accessors)
        {
            // This overload attaches accessors but adds no dependencies; the overload below does
            // the opposite.
            var result = new DataItem(this,
                name,
                dataType,
                defaultValue,
                adaptToType,
                bufferSize,
                isLatched,
                bindingInfo,
                inputConnectorPaneRule,
                outputConnectorPaneRule,
                connectorPaneIndex,
                connectorPaneName,
                accessors);
            NotifyDfirRootPropertyChange(result, "Constructor");
            return result;
        }

        /// <summary>
        /// Creates a data item.
        /// </summary>
        /// <param name="name">name of the newly created data item.</param>
        /// <param name="dataType">data type of the newly created data item.</param>
        /// <param name="defaultValue">the default value for the data item.</param>
        /// <param name="adaptToType">flag to indicate whether data item should reparent itself according to its enclosing diagram's visits.</param>
        /// <param name="bufferSize">Size of the buffer, if the data item is data buffered</param>
        /// <param name="isLatched">Flag indicating if the data item is latched (pointer or value)</param>
        /// <param name="bindingInfo">The binding info for the data item.</param>
        /// <param name="inputConnectorPaneRule">Input Connector Pane Rule</param>
        /// <param name="outputConnectorPaneRule">Output Connector Pane Rule</param>
        /// <param name="connectorPaneIndex">Index of connector pane this data item belongs to</param>
        /// <param name="connectorPaneName">The name of the data item's connector pane</param>
        /// <param name="dependencies"> The set of dependencies used to create this item</param>
        /// <returns>The added <see cref="DataItem"/>.</returns>
        public DataItem CreateDataItem(string name, ValriTor dataType, object defaultValue, bool adaptToType, int bufferSize, bool isLatched, IList<DataItemBindingInfo> bindingInfo, NIParameterPassingRule inputConnectorPaneRule, NIParameterPassingRule outputConnectorPaneRule, int connectorPaneIndex, string connectorPaneName, IEnumerable<DfirDependency> dependencies)
        {
            var result = new DataItem(this,
                name,
                dataType,
                defaultValue,
                adaptToType,
                bufferSize,
                isLatched,
                bindingInfo,
                inputConnectorPaneRule,
                outputConnectorPaneRule,
                connectorPaneIndex,
                connectorPaneName);
            // Dependencies are attached before the change notification, so listeners see the item
            // with its dependencies. They are skipped in no-dependency mode.
            AddDependencies(result, dependencies);
            NotifyDfirRootPropertyChange(result, "Constructor");
            return result;
        }

        /// <summary>
        /// Creates a sparse attribute token.
        /// </summary>
        /// <typeparam name="T">the type of the attribute token.</typeparam>
        /// <returns>the sparse attribute token.</returns>
        public SparseAttributeToken<T> CreateSparseAttributeToken<T>() where T : new()
        {
            return new SparseAttributeToken<T>(this, new AttributeDescriptor(null, false));
        }

        /// <summary>
        /// Creates an sparse attribute token.
        /// </summary>
        /// <typeparam name="T">the type of attribute.</typeparam>
        /// <param name="descriptor">the attribute desriptor.</param>
        /// <returns>the sparse attribute token.</returns>
        public SparseAttributeToken<T> CreateSparseAttributeToken<T>(AttributeDescriptor descriptor) where T : new()
        {
            return new SparseAttributeToken<T>(this, descriptor);
        }

        /// <summary>
        /// Removes a named <see cref="AttributeToken{T}"/>
        /// </summary>
        /// <typeparam name="T">the type of attribute.</typeparam>
        /// <param name="descriptor">the attribute descriptor.</param>
        public void RemoveNamedAttributeToken<T>(AttributeDescriptor descriptor) where T : new()
        {
            AttributeDictionary.UnregisterToken(AttributeDictionary.GetNamedAttributeToken<T>(descriptor.Name));
        }

        /// <summary>
        /// Removes a named <see cref="SparseAttributeToken{T}"/>
        /// </summary>
        /// <typeparam name="T">the type of attribute.</typeparam>
        /// <param name="descriptor">the attribute descriptor.</param>
        public void RemoveNamedSparseAttributeToken<T>(AttributeDescriptor descriptor) where T : new()
        {
            AttributeDictionary.UnregisterToken(AttributeDictionary.GetNamedSparseAttributeToken<T>(descriptor.Name));
        }

        /// <summary>
        /// Gets the named <see cref="AttributeToken{T}"/>
        /// </summary>
        /// <typeparam name="T">the type of attribute.</typeparam>
        /// <param name="descriptor">the attribute descriptor.</param>
        /// <returns>the AttributeToken{T}</returns>
        public AttributeToken<T> GetNamedAttributeToken<T>(AttributeDescriptor descriptor) where T : new()
        {
            return AttributeDictionary.GetNamedAttributeToken<T>(descriptor.Name);
        }

        /// <summary>
        /// Gets the named <see cref="SparseAttributeToken{T}"/>
        /// </summary>
        /// <typeparam name="T">the type of attribute.</typeparam>
        /// <param name="descriptor">the attribute descriptor.</param>
        /// <returns>the AttributeToken{T}</returns>
        public SparseAttributeToken<T> GetNamedSparseAttributeToken<T>(AttributeDescriptor descriptor) where T: new()
        {
            return AttributeDictionary.GetNamedSparseAttributeToken<T>(descriptor.Name);
        }

        /// <summary>
        /// Create a new attribute. Node provided base implementation creats a new attribute from the
        /// parent's <see cref="AttributeDictionary"/> object. The parent chain cannot
        /// be longer than 2 edges long without modification.
        /// </summary>
        /// <returns>attribute set index</returns>
        internal int GetNewAttribute()
        {
            return AttributeDictionary.NewAttribute();
        }

        /// <summary>
        /// Get the next available data item unique id.
        /// </summary>
        /// <returns>The next available data item unique id.</returns>
        internal int GetNextDataItemUniqueId()
        {
            // Post-increment: the current value is returned, then the counter advances, so ids are
            // never reused within this root.
            return _nextDataItemUniqueId++;
        }

        /// <summary>
        /// Get the next available terminal unique id.
        /// </summary>
        /// <returns>The next available terminal unique id.</returns>
        internal int GetNextTerminalUniqueId()
        {
            return _nextTerminalUniqueId++;
        }

        /// <summary>
        /// Get the next available non diagram node unique id.
        /// </summary>
        /// <returns>The next available non diagram node unique id.</returns>
        internal int GetNextNonDiagramNodeUniqueId()
        {
            return _nextNonDiagramNodeUniqueId++;
        }

        /// <summary>
        /// Get the next available node unique id.
        /// </summary>
        /// <returns>The next available node unique id.</returns>
        internal int GetNextUniqueId()
        {
            return _nextNodeUniqueId++;
        }

        /// <summary>
        /// Gets or initializes a named attribute token in a specific DFIR partition.
        /// </summary>
        /// <typeparam name="T">type of the token payload</typeparam>
        /// <param name="descriptor">descriptor for the token</param>
        /// <returns>named attribute token</returns>
        public AttributeToken<T> GetOrCreateNamedAttributeToken<T>(AttributeDescriptor descriptor) where T : new()
        {
            // Named lookups key on the descriptor name, so a null name cannot be looked up or
            // registered.
            Log.Assert(3894138605u, descriptor.Name != null, "VirtualInstrument assertion failure");

            AttributeToken<T> result;
            if (AttributeDictionary.TryGetNamedAttributeToken(descriptor.Name, out result))
            {
                return result;
            }
            // A token that is not found is created. This relies on the new token registering
            // itself in the attribute dictionary, so a second call finds it.
            return CreateAttributeToken<T>(descriptor);
        }

        /// <summary>
        /// Gets or initializes a named sparse attribute token in a specific DFIR partition.
        /// </summary>
        /// <typeparam name="T">type of the token payload</typeparam>
        /// <param name="descriptor">descriptor for the token</param>
        /// <returns>named attribute token</returns>
        public SparseAttributeToken<T> GetOrCreateNamedSparseAttributeToken<T>(AttributeDescriptor descriptor) where T : new()
        {
            Log.Assert(1407619880u, descriptor.Name != null, "VirtualInstrument assertion failure");

            SparseAttributeToken<T> result;
            if (AttributeDictionary.TryGetNamedSparseAttributeToken(descriptor.Name, out result))
            {
                return result;
            }
            return CreateSparseAttributeToken<T>(descriptor);
        }

        /// <summary>
        /// Queries whether a base token with the given name is active on a given Dfir
        /// </summary>
        /// <param name="descriptor">descriptor for the token.</param>
        /// <returns>True if an active base token with the given name exists.</returns>
        public bool HasNamedBaseAttributeToken(AttributeDescriptor descriptor)
        {
            Log.Assert(3191176631u, descriptor.Name != null, "VirtualInstrument assertion failure");
            return AttributeDictionary.HasNamedBaseAttributeToken(descriptor.Name);
        }

        /// <inheritdoc />
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            var dfirRoot = compareAgainst as DfirRoot;
            if (dfirRoot == null)
            {
                return false;
            }
            // Only the number of data items is compared, not their types or names.
            if (DataItems.Count != dfirRoot.DataItems.Count)
            {
                return false;
            }
            if (Reentrancy != dfirRoot.Reentrancy)
            {
                return false;
            }
            if (InlineIntoCaller != dfirRoot.InlineIntoCaller)
            {
                return false;
            }
            if (Name != dfirRoot.Name)
            {
                return false;
            }
            // We don't care about RuntimeType/Dispatch info or non-diagram graph information
            return true;
        }

        /// <inheritdoc />
        public override void ReparentNodeInto(Node newParent)
        {
            throw new NotSupportedException();
        }

        internal override void ParentChangedUpdateDfirRoot(DfirRoot newDfirRoot)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Create copy of the dfir root and everything contained in it.
        /// </summary>
        /// <param name="newName">Name to use for the newly copied DFIR Root</param>
        /// <returns>The copied DfirRoot</returns>
        public DfirRoot Copy(CompilableDefinitionName newName)
        {
            return Copy(newName, BuildSpec);
        }

        /// <summary>
        /// Create a copy of a dfir root along with the copy info specifically from copying this one
        /// </summary>
        /// <param name="newName">name for the newly copied root.</param>
        /// <param name="copyInfo">copy info from the copying operation.</param>
        /// <returns>The copied DfirRoot</returns>
        public DfirRoot Copy(CompilableDefinitionName newName, out NodeCopyInfo copyInfo)
        {
            return Copy(newName, BuildSpec, out copyInfo);
        }

        /// <summary>
        /// Create copy of the dfir root and everything contained in it.
        /// </summary>
        /// <param name="newName">name to use for the newly copied DFIR Root.</param>
        /// <param name="newBuildSpec">new build spec.</param>
        /// <returns>The copied DfirRoot</returns>
        public DfirRoot Copy(CompilableDefinitionName newName, BuildSpec newBuildSpec)
        {
            NodeCopyInfo copyInfo;
            return Copy(newName, newBuildSpec, out copyInfo);
        }

        /// <summary>
        /// Create copy of the dfir root and everything contained in it.
        /// </summary>
        /// <param name="newName">Name to use for the newly copied DFIR Root</param>
        /// <param name="newBuildSpec">Build Spec to use for the newly copied DFIR Root</param>
        /// <param name="copyInfo">Copy info.</param>
        /// <returns>The copied DfirRoot</returns>
        public DfirRoot Copy(CompilableDefinitionName newName, BuildSpec newBuildSpec, out NodeCopyInfo copyInfo)
        {
            // Attributes are not copied node by node; only named attribute tokens are cloned
            // below, after the whole structure exists.
            copyInfo = new NodeCopyInfo
            {
                CopyAttributes = false,
            };

            var retval = new DfirRoot(this, copyInfo, new CompileSpecification(newName, newBuildSpec));

            retval.CloneDiagrams(this, copyInfo);

            // BorderNode cloning must occur after Diagram.CopyContents
            // Because border nodes have the same context ID as their diagram has UI Location info
            // and border node copy is basically Diagram copy
            // and Diagram copying and BorderNode copy have cooperate on UI location info.
            // so it should be done after Diagram.CopyContents
            retval.CloneBorderNodes(this, copyInfo);
            retval.CopyContents(this, copyInfo);
            // A null non-diagram graph stays null in the copy, so GetAllNonDiagramNodes on the
            // copy returns an empty sequence.
            retval.NonDiagramGraph = NonDiagramGraph == null ? null : NonDiagramGraph.Copy(copyInfo);
            foreach (var token in AttributeDictionary.AllNamedAttributes())
            {
                token.CloneAttribute(retval, copyInfo);
            }

            // The lambda captures a local copy because an out parameter cannot be captured by a
            // lambda.
            var copyInfoClosure = copyInfo;
            // Elements with no mapping in copyInfo map to themselves. A dependency source that
            // lies outside the copied graph therefore keeps pointing at the original element, not
            // at a copy.
            Func<DfirElement, DfirElement> elementMapper = element => copyInfoClosure.GetMappingFor(element) ?? element;

            // we need to update all dependency items on this map.
            foreach (var dependencyItem in _dependencies)
            {
                var copiedDependencyItem = CopyDfirDependencyItemForDfirRoot(dependencyItem, elementMapper);
                // Disable-diagram stacks are cached only for sources that now belong to the copy.
                // Sources that mapped back to themselves still belong to the original root and are
                // left alone.
                copiedDependencyItem.SourceElements.OfType<Node>().Where(node => node.DfirRoot == retval).ForEach(retval.CacheContainingDisableDiagrams);
                retval._dependencies.Add(copiedDependencyItem);
            }

            // Notifications stay off during the copy, so cloning raises no change events through
            // this flag; from here on the copy reports changes like a fresh root.
            retval.EnableNotificationOnChange = true;
            return retval;
        }

        /// <summary>
        /// Create copy of the dfir root and everything contained in it.
        /// </summary>
        /// <returns>The copied DfirRoot</returns>
        public DfirRoot Copy()
        {
            return Copy(Name);
        }

        /// <summary>
        /// Create copy of the dfir root and everything contained in it along with copy info specifically from copying this one.
        /// </summary>
        /// <param name="copyInfo">copy info.</param>
        /// <returns>The copied DfirRoot</returns>
        public DfirRoot Copy(out NodeCopyInfo copyInfo)
        {
            return Copy(Name, out copyInfo);
        }

        /// <summary>
        /// Patches all the data items to have the same source model ids as their nearest parents.
        /// </summary>
        /// <remarks>
        /// Any nodes that do not have their source model ids set will inherit them from this root's.
        /// </remarks>
        public void PatchAllSourceModelIdsToNearestParent()
        {
            // Fails when the root itself has no source model ids, because they are what the data
            // items and diagrams fall back to.
            Verifier.Verify(this, HasAnySourceModelIds, ExceptionGenerator.InvalidState, "The DfirRoot must have been assigned a source model ID before calling PatchAllSourceModelIdsToNearestParent.");

            foreach (var dataItem in DataItems)
            {
                dataItem.SetSourceModelIdsIfUnset(this);
            }

            // Data items are patched before the diagram tree, and the block diagram is patched
            // before it passes ids down to its nodes.
            if (BlockDiagram != null)
            {
                BlockDiagram.SetSourceModelIdsIfUnset(this);
                BlockDiagram.PatchAllSourceModelIdsToNearestParent();
            }
        }

        /// <summary>
        /// Disconnects all edges, then removes nodes from graph.
        /// </summary>
        /// <remarks>
        /// You may pass in this empty or null and you will not see an error.
        /// </remarks>
        /// <param name="nodes">nodes to operate on.</param>
        public void DisconnectAndRemoveNodesFromGraph(IEnumerable<Node> nodes)
        {
            var diagramToNodesMapping = new Dictionary<Diagram, ISet<Node>>();
            foreach (var node in nodes ?? Enumerable.Empty<Node>())
            {
                // Border nodes are removed one by one, outside the per-diagram grouping.
                if (node is BorderNode)
                {
                    node.RemoveFromGraph();
                    continue;
                }

                // We do a little grouping here to make sure that diagrams are processed correctly
                // during the DisconnectAndRemove (there may be code that relies on the diagram)
                ISet<Node> diagramMapping;
                // Nodes are grouped by parent diagram so each diagram removes its own set in one
                // call. The HashSet drops a node passed twice.
                if (!diagramToNodesMapping.TryGetValue(node.ParentDiagram, out diagramMapping))
                {
                    diagramMapping = new HashSet<Node>();
                    diagramToNodesMapping[node.ParentDiagram] = diagramMapping;
                }
                // Add the selected node for the correct diagram.
                diagramMapping.Add(node);
            }
            foreach (var allDiagramToNodes in diagramToNodesMapping)
            {
                // Disconnect/Remove the set of nodes per this diagram.
                allDiagramToNodes.Key.DisconnectAndRemoveNodes(allDiagramToNodes.Value);
            }
        }

        internal HashSet<DfirDependencyItem> DependencyItems
        {
            get
            {
                return _dependencies;
            }
        }

        internal IEnumerable<ValriTor> SemanticSignatures
        {
            get { return _semanticSignatures;  }
        }


        /// <summary>
        /// Adds the semantic signature.
        /// </summary>
        /// <param name="signature">The signature.</param>
        internal void AddSemanticSignature(ValriTor signature)
        {
            _semanticSignatures.Add(signature);
        }


        /// <summary>
        /// Updates the dependencies for inline.
        /// </summary>
        /// <param name="methodCallParentDiagram">The method call parent diagram.</param>
        /// <param name="graphToBeInlined">The graph to be inlined.</param>
        /// <param name="nodeCopyInfo">The node copy info.</param>
        public void UpdateDependenciesForInline(Diagram methodCallParentDiagram, DfirRoot graphToBeInlined, NodeCopyInfo nodeCopyInfo)
        {
            // The code dependency on the inlined root is added even though its elements are
            // copied. It has no source elements, so no node removal ever clears it through
            // RemoveElementFromDependencySources.
            AddCodeDependencyOnDfirRoot(graphToBeInlined);

            // Copy all appropriate dependencies from the DFIR being inlined to the calling location in this DFIR.
            CopyAppropriateDependenciesFromDfirRootForInlining(methodCallParentDiagram, graphToBeInlined, element => nodeCopyInfo.GetMappingFor(element) ?? element);
        }

        private void AddCodeDependencyOnDfirRoot(DfirRoot dfirRoot)
        {
            // We need to add a code dependency from the calling DFIR to the inlined DFIR in the case where we trivially inline things.
            var codeDependency = new CodeDependency(dfirRoot);
            AddDependenciesWithoutElement(codeDependency.ToEnumerable<CodeDependency>());
        }
        internal void CopyAppropriateDependenciesFromDfirRootForInlining(Diagram inliningDiagram, DfirRoot inlinedGraph, Func<DfirElement, DfirElement> elementMapper)
        {
            Verifier.VerifyArgumentIsNotNull(inliningDiagram, "inliningDiagram");
            // Passing true counts the call site's own diagram, so a call placed directly inside a
            // disable case makes everything inlined from the callee sit under that case too.
            var inliningDiagramDisableDiagrams = ComputeContainingDisableDiagrams(inliningDiagram, true);
            // True when this DFIR already has a dependency whose dependee name equals the inlined
            // graph's name. In that case the callee's linking message dependencies are not copied,
            // because they would duplicate that link.
            var containsLinkingMessageDfirDependency = _dependencies.Any(dependency => DfirDependencyNameStagingUtilities.ConvertToCompilableDefinitionNameDuringMigration(dependency.Dependency.DependeeName) == inlinedGraph.CompileSpecification.Name);

            var dfirDependencyItemsToBeAdded = new List<DfirDependencyItem>();
            foreach (var dependencyItem in inlinedGraph._dependencies)
            {
                // Skip linking message dependencies when this DFIR already depends on the inlined graph
                if (dependencyItem.Dependency is LinkingMessageDfirDependency && containsLinkingMessageDfirDependency)
                {
                    continue;
                }
                var dependencyItemWithUpdatedElements = CopyDfirDependencyItemForDfirRoot(dependencyItem, elementMapper);
                foreach (var dfirElement in dependencyItemWithUpdatedElements.SourceElements)
                {
                    // Each mapped source element gets its callee-side disable stack joined with
                    // the caller-side stack. This must happen before the items are added, because
                    // AddDependencyItem recomputes the cache only for Node sources and, for
                    // elements not yet placed in a diagram, this stack is the only record.
                    UpdateDiagramStackForNewAssociatedDfirElements(dfirElement, inlinedGraph.GetContainingDisableDiagrams(dfirElement), inliningDiagramDisableDiagrams);
                }

                dfirDependencyItemsToBeAdded.Add(dependencyItemWithUpdatedElements);
            }

            // This goes through the public AddDependencies, so inherited dependencies are dropped
            // while no-dependency mode is active.
            AddDependencies(dfirDependencyItemsToBeAdded);
        }

        /// <summary>
        /// Method with the side effect of determining the new parent Disable diagram stack of any node being copied.
        /// </summary>
        /// <param name="elementBeingAssociated">The node being copied.</param>
        /// <param name="enclosingDiagramsInCalleeGraph">The disable diagram stack of the node in it's own original dfir.</param>
        /// <param name="enclosingDiagramsInCallerGraph">The disable diagram staci of the parent it's being copied into.</param>
        internal void UpdateDiagramStackForNewAssociatedDfirElements(DfirElement elementBeingAssociated, Stack<Diagram> enclosingDiagramsInCalleeGraph, Stack<Diagram> enclosingDiagramsInCallerGraph)
        {
            // Clear first so an element that ends up outside every disable diagram is stored as
            // null, not as an empty stack. This matches what ComputeContainingDisableDiagrams
            // returns when nothing encloses the element.
            _enclosingDisableDiagramStackMap[elementBeingAssociated] = null;
            // The Stack constructor pushes items in enumeration order, so the last element of the
            // concatenation ends up on top. Either input may be null.
            var totalDiagramStack = new Stack<Diagram>(enclosingDiagramsInCalleeGraph.ConcatIfNotNull(enclosingDiagramsInCallerGraph));
            if (totalDiagramStack.Any())
            {
                _enclosingDisableDiagramStackMap[elementBeingAssociated] = totalDiagramStack;
            }
        }

        private static DfirDependencyItem CopyDfirDependencyItemForDfirRoot(DfirDependencyItem dependencyItem, Func<DfirElement, DfirElement> elementMapper)
        {
            var sourceElementsCopy = dependencyItem.SourceElements.Select(elementMapper).ToList();
            // Distinct is needed because two original sources can map to the same element, for
            // example when both fall back to themselves.
            return new DfirDependencyItem(dependencyItem.Dependency, sourceElementsCopy.Distinct());
        }

        internal bool IsLocationBeingTracked(Node dfirElement)
        {
            // Looks in the map of the element's own root, which may be a different root from this
            // one.
            return dfirElement.DfirRoot._enclosingDisableDiagramStackMap.ContainsKey(dfirElement);
        }

        internal void CacheContainingDisableDiagrams(Node node)
        {
            var diagram = node as Diagram;
            if (diagram != null)
            {
                _enclosingDisableDiagramStackMap[node] = ComputeContainingDisableDiagrams(diagram, false);
            }
            else
            {
                // A border node's position is taken from the structure it sits on, so its stack
                // matches its owner's, not its own ParentDiagram.
                Node sourceNode = node is BorderNode ? node.ParentNode : node;
                _enclosingDisableDiagramStackMap[node] = ComputeContainingDisableDiagrams(sourceNode.ParentDiagram, true);
            }
        }

        /// <summary>
        /// Returns null, never an empty stack, when no disable structure encloses the diagram. The
        /// walk pushes from the innermost diagram outward, so the outermost disable diagram ends up
        /// on top.
        /// </summary>
        private Stack<Diagram> ComputeContainingDisableDiagrams(Diagram diagram, bool includeDiagram)
        {
            Stack<Diagram> diagramStack = null;
            Diagram cur = diagram;
            if (!includeDiagram)
            {
                // When includeDiagram is false the walk starts one level up, at the diagram that
                // holds the structure owning this diagram. The diagram's own case is then not
                // counted, which is used when caching a Diagram node itself.
                cur = cur.ParentNode.ParentDiagram;
            }

            // The walk stops at the top-level diagrams, whose parent structure is the root, or
            // when the parent chain runs out.
            while (cur != null && cur.ParentStructure != DfirRoot)
            {
                if (cur.ParentStructure is DisableStructure)
                {
                    diagramStack = diagramStack ?? new Stack<Diagram>();
                    diagramStack.Push(cur);
                }

                cur = cur.ParentStructure?.ParentDiagram;
            }

            return diagramStack;
        }

        /// <summary>
        /// Non-Node elements return null, with no cache entry. Nodes are cached on first request,
        /// and the cached value itself may be null, meaning no enclosing disable diagram.
        /// </summary>
        internal Stack<Diagram> GetContainingDisableDiagrams(DfirElement dfirElement)
        {
            Verifier.VerifyArgumentIsNotNull(dfirElement, "dfirElement");
            var node = dfirElement as Node;
            if (node == null)
            {
                return null;
            }
            if (!_enclosingDisableDiagramStackMap.ContainsKey(node))
            {
                CacheContainingDisableDiagrams(node);
            }

            return _enclosingDisableDiagramStackMap[dfirElement];
        }

        /// <summary>
        /// Sets an internal flag that disables tracking and dirtying on mutating changes to a DfirRoot's
        /// dependencies. Upon calling Dispose on the handle, these operations are resumed.
        /// </summary>
        /// <remarks>
        /// Disposing the returned object more than once is not an error.
        /// </remarks>
        /// <returns>an IDisposable object.</returns>
        public IDisposable SetNoDependencyMode()
        {
            return new NoDependencyCounter(this);
        }

        internal void AssertNotInNoDependencyMode()
        {
        }

        /// <summary>
        /// Adds a DFIR dependency to this node.
        /// </summary>
        /// <param name="dfirElement">Element being added as a dependency source</param>
        /// <param name="allDependencies">List of DFIR dependencies.</param>
        public void AddDependencies(DfirElement dfirElement, IEnumerable<DfirDependency> allDependencies)
        {
            // We don't do anything if no dependency mode is on
            if (_noDependencyCount > 0)
            {
                return;
            }

            AddDependenciesCore(allDependencies, dfirElement);
        }

        /// <summary>
        /// Adds a dependency to this node.
        /// </summary>
        /// <param name="dfirElement">The node or other DFIR element that depends on another node</param>
        /// <param name="dependency">Detailed description of the dependency.</param>
        public void AddDependency(DfirElement dfirElement, DfirDependency dependency)
        {
            Verifier.VerifyArgumentIsNotNull(dependency, "dependency");
            AddDependencies(dfirElement, dependency.ToEnumerable<DfirDependency>());
        }

        /// <summary>
        /// Adds a collection of DfirDependencyItems to this node. The actual dependency source element is stored in the DfirDependencyItem.
        /// </summary>
        /// <param name="allDependencies">List of DFIR dependencies</param>
        public void AddDependencies(IEnumerable<DfirDependencyItem> allDependencies)
        {
            // We don't do anything if no dependency mode is on
            if (_noDependencyCount > 0)
            {
                return;
            }
            AddDependencyItems(allDependencies);
        }

        private void AddDependenciesWithoutElement(IEnumerable<DfirDependency> dependencies)
        {
            foreach (var dependency in dependencies.ToSafeEnumerable<DfirDependency>())
            {
                if (!(DfirDependencyNameStagingUtilities.ConvertToCompilableDefinitionNameDuringMigration(dependency.DependeeName)).IsEmpty)
                {
                    // Only named dependees are kept, and the item starts with no source elements.
                    _dependencies.Add(new DfirDependencyItem(dependency, Enumerable.Empty<DfirElement>()));
                }
            }
        }

        private void AddDependenciesCore(IEnumerable<DfirDependency> dependencies, DfirElement dfirElement)
        {
            foreach (var newDependency in dependencies.ToSafeEnumerable<DfirDependency>())
            {
                // Intermediate type computation dependencies are added without removing anything
                if (newDependency is IntermediateTypeComputationDependency)
                {
                    AddDependencyItem(new DfirDependencyItem(newDependency, dfirElement));
                    continue;
                }

                // Remove this element from intermediate type computation dependencies on the same dependee, then add the new dependency.
                var dependenciesToRemove = _dependencies.Where(dep => dep.Dependency is IntermediateTypeComputationDependency && dep.Dependency.DependeeName == newDependency.DependeeName).ToList();
                foreach (var removeMe in dependenciesToRemove)
                {
                    // Fix up the source element list.
                    RemoveElementFromDependencySources(dfirElement, removeMe);
                }
                AddDependencyItem(new DfirDependencyItem(newDependency, dfirElement));
            }
        }

        private void AddDependencyItems(IEnumerable<DfirDependencyItem> dependencyItems)
        {
            foreach (var dependencyItem in dependencyItems.ToSafeEnumerable<DfirDependencyItem>())
            {
                AddDependencyItem(dependencyItem);
            }
        }

        /// <summary>
        /// Dependencies whose dependee name converts to an empty name are silently ignored.
        /// </summary>
        private void AddDependencyItem(DfirDependencyItem dependencyItem)
        {
            var dfirDependency = dependencyItem.Dependency;
            if (!(DfirDependencyNameStagingUtilities.ConvertToCompilableDefinitionNameDuringMigration(dfirDependency.DependeeName)).IsEmpty)
            {
                // The disable stacks of every Node source are recomputed from its current
                // position, overwriting any value set earlier, including one set by
                // UpdateDiagramStackForNewAssociatedDfirElements.
                foreach (var node in dependencyItem.SourceElements.OfType<Node>())
                {
                    // Fix up any dependency information for this node that we can.
                    CacheContainingDisableDiagrams(node);
                }
                // Items are matched by equal Dependency. A match is replaced by a new item holding
                // the union of both source lists rather than being changed in place, so each
                // dependency appears at most once in _dependencies.
                var currentDependency = _dependencies.FirstOrDefault(dep => dep.Dependency == dfirDependency);
                if (currentDependency != default(DfirDependencyItem))
                {
                    var concatednatedSources = currentDependency.SourceElements.Concat(dependencyItem.SourceElements).Distinct();
                    _dependencies.Remove(currentDependency);
                    var item = new DfirDependencyItem(dfirDependency, concatednatedSources);
                    _dependencies.Add(item);
                }
                else
                {
                    _dependencies.Add(dependencyItem);
                }
            }
        }

        /// <inheritdoc />
        public override IEnumerable<DfirDependency> Dependencies
        {
            get { return _dependencies.Select(d => d.Dependency); }
        }

        /// <summary>
        /// Gets the dependency sources.
        /// </summary>
        /// <param name="dependency">The dependency.</param>
        /// <returns>IEnumerable{DfirElement}.</returns>
        public IEnumerable<DfirElement> GetDependencySources(DfirDependency dependency)
        {
            // First throws InvalidOperationException when this root has no such dependency, so
            // callers should check Dependencies first.
            return _dependencies.Where(d => d.Dependency == dependency).Select(d => d.SourceElements).First();
        }

        /// <summary>
        /// Gets or sets the reentrancy level.
        /// </summary>
        /// <value>The reentrancy level.</value>
        public Reentrancy Reentrancy
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [inline into caller].
        /// </summary>
        /// <value><c>true</c> if [inline into caller]; otherwise, <c>false</c>.</value>
        public bool InlineIntoCaller
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public CompilableDefinitionName Name
        {
            get
            {
                // With no compile specification the name reads as Empty, so the debug name
                // properties below return null.
                if (_compileSpecification == null)
                {
                    return CompilableDefinitionName.Empty;
                }
                return _compileSpecification.Name;
            }
            set
            {
                // An empty name leaves the current compile specification unchanged.
                if (!value.IsEmpty)
                {
                    _compileSpecification = new CompileSpecification(value, BuildSpec);
                }
            }
        }

        /// <summary>
        /// Gets a dependency name representing this DFIR, which contains
        /// the name and build spec.
        /// </summary>
        public DfirDependencyName NameAsDependencyName
        {
            get
            {
                // Throws NullReferenceException when no compile specification has been set.
                return CompileSpecification.AsDependencyName;
            }
        }

        /// <summary>
        /// Update or remove the dependencies with nodeToBeRemoved.
        /// </summary>
        /// <param name="nodeBeingRemoved">The node being removed.</param>
        public void UpdateOrRemoveDependencies(Node nodeBeingRemoved)
        {
            foreach (var removedDependency in nodeBeingRemoved.Dependencies.ToSafeEnumerable<DfirDependency>())
            {
                // Matching is by dependee name, not by equal dependency, so every dependency on
                // the same dependee loses this node as a source.
                var matchingDependencies = _dependencies.Where(d => d.Dependency.DependeeName == removedDependency.DependeeName).ToList();
                foreach (var match in matchingDependencies)
                {
                    RemoveElementFromDependencySources(nodeBeingRemoved, match);
                }
            }
        }

        private void RemoveElementFromDependencySources(DfirElement elementBeingRemoved, DfirDependencyItem matchingDependency)
        {
            var sources = matchingDependency.SourceElements;
            if (sources != null)
            {
                // Removing the last remaining source removes the whole dependency item, so no item
                // is left without sources. An item with null sources is left as it is.
                if (sources.Contains(elementBeingRemoved) && sources.HasExactly(1))
                {
                    _dependencies.Remove(matchingDependency);
                    return;
                }
                matchingDependency.RemoveElement(elementBeingRemoved);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="CompileSpecification"/>.
        /// </summary>
        /// <value>The compile specification.</value>
        public CompileSpecification CompileSpecification
        {
            get
            {
                return _compileSpecification;
            }
            set
            {
                Verifier.VerifyArgumentIsNotNull(value, "compileSpecification");
                _compileSpecification = value;
            }
        }

        /// <summary>
        /// Gets a string for debug purposes with encoded version of fully qualified name and build spec type information
        /// This is added for build process debugging purposes.
        /// </summary>
        public string EncodedFullyQualifiedNameWithInfoString
        {
            get
            {
                if (Name.IsEmpty)
                {
                    return null;
                }

                return ExtendedQualifiedNameHelper.ToEncodedFullyQualifiedNameWithExtraNameInfo(ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(Name));
            }
        }

        /// <summary>
        /// Gets a string for debug purposes with unencoded version of fully qualified name and build spec type information
        /// This is added for build process debugging purposes.
        /// </summary>
        public string UnencodedFullyQualifiedNameWithInfoString
        {
            get
            {
                if (Name.IsEmpty)
                {
                    return null;
                }

                return Name.ToNameDisplayString();
            }
        }

        /// <summary>
        /// Gets a string for debug purposes with the unqualifed name of a project item.
        /// This is added for build process debugging purposes.
        /// </summary>
        public string UnqualifiedProjectItemName
        {
            get
            {
                if (Name.IsEmpty)
                {
                    return null;
                }
                return Name.SourceName.Last;
            }
        }

        /// <summary>
        /// Gets the LastNameStringIdentifier from the name of the DFIR Root
        /// </summary>
        public string LastNameStringIdentifier
        {
            get
            {
                if (Name.IsEmpty)
                {
                    return null;
                }
                return Name.GetLastStringIdentifier();
            }
        }

        /// <summary>
        /// Gets or sets the type of the runtime.
        /// </summary>
        /// <value>The type of the runtime.</value>
        public DfirRootRuntimeType RuntimeType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the block diagram.
        /// </summary>
        /// <value>The block diagram.</value>
        public Diagram BlockDiagram
        {
            get
            {
                // The block diagram is always the first diagram of the root.
                return Diagrams[0];
            }
        }

        /// <summary>
        /// Gets or sets the DFIR's non-diagram nodes.
        /// </summary>
        public NonDiagramNode NonDiagramGraph
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the build spec, for generated instructions which don't have the target build spec,
        /// this is provided as source for the case configuration.
        /// </summary>
        public BuildSpec BuildSpec
        {
            get
            {
                return _compileSpecification?.BuildSpec;
            }
            private set
            {
                SetTarget(value);
            }
        }


        /// <summary>
        /// Sets the target for the DfirRoot
        /// </summary>
        /// <param name="buildSpec">BuildSpec for the DfirRoot</param>
        public void SetTarget(BuildSpec buildSpec)
        {
            // The target can be set once. Setting the same build spec again, or null, is allowed;
            // null clears it through RemoveTarget. Only a second, different non-null build spec
            // throws.
            if (buildSpec != null && BuildSpec != null && BuildSpec != buildSpec)
            {
                throw new InvalidOperationException("Should not set the target of DfirRoot multiple times.");
            }

            // The name is kept and only the build spec changes.
            _compileSpecification = new CompileSpecification(Name, buildSpec);
        }

        /// <summary>
        /// Sets the <see cref="CompileSpecification"/> for this DFIR Root.
        /// </summary>
        /// <param name="compileSpecification">The Compile Specification to use</param>
        public void SetCompileSpecification(CompileSpecification compileSpecification)
        {
            Verifier.VerifyArgumentIsNotNull(compileSpecification, "compileSpecification");
            _compileSpecification = compileSpecification;
        }

        /// <summary>
        /// Removes the target from the DfirRoot
        /// </summary>
        public void RemoveTarget()
        {
            SetTarget(null);
        }

        /// <summary>
        /// Gets the DataItems in this node.
        /// </summary>
        /// <value>An IEnumerable{DataItem} with data items in it.</value>
        public EnumerableView<DataItem> DataItems
        {
            // The view wraps _dataItems even when it is still null, so the list is created lazily
            // only by DataItemList.
            get { return new EnumerableView<DataItem>(_dataItems); }
        }

        private List<DataItem> DataItemList
        {
            get { return _dataItems ?? (_dataItems = new List<DataItem>()); }
        }

        /// <summary>
        /// Gets the MethodType of this DFIR as the calling VI.
        /// </summary>
        public ValriTor MethodType
        {
            get
            {
                return DfirMethodType.CreateDfirMethodType(this);
            }
        }

        /// <summary>
        /// True if this is going to be dynamically dispatched
        /// </summary>
        public bool IsDynamicDispatch
        {
            get
            {
                // True if any input has the dynamic dispatch rule.
                return DataItems.Any(item => item.ConnectorPaneInputPassingRule == NIParameterPassingRule.DynamicDispatch);
            }
        }

        /// <summary>
        /// This function allows us to monitor changes to the DfirRoot from elsewhere in the system
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Invokes the NotifyPropertyChanged event from context external to this DfirRoot.
        /// </summary>
        /// <param name="modelObjectChanged">model object changed.</param>
        /// <param name="propertyChanged">property changed.</param>
        internal void NotifyDfirRootPropertyChange(object modelObjectChanged, string propertyChanged)
        {
            // The sender is the changed object, not this root.
            PropertyChanged?.Invoke(modelObjectChanged, new PropertyChangedEventArgs(propertyChanged));
        }

        /// <summary>
        /// Makes the qualified name for method call.
        /// </summary>
        /// <param name="relativeFunctionName">Function name relative to the Dfir's name.</param>
        /// <param name="componentName">Qualified component name.</param>
        /// <returns>The full qualified name for the callee.</returns>
        public CompilableDefinitionName MakeQualifiedNameForMethodCall(IEnumerable<string> relativeFunctionName, string componentName)
        {
            // Keeps at most the first three identifiers of this root's source name and appends the
            // relative name. For example, identifiers a, b, c, d with relative name f give a, b,
            // c, f; a two-identifier name gives a, b, f.
            var leadIdentifiers = Name.SourceName.Identifiers.Take(3).ToList();
            leadIdentifiers.AddRange(relativeFunctionName);
            QualifiedName qName = new QualifiedName(leadIdentifiers);
            return new CompilableDefinitionName(qName, componentName);
        }

        /// <summary>
        /// This private class "tracks" the number of IDisposable objects that are interested in the NoDependencyMode and
        /// allows us to know when to reinstate dependency tracking. Right now the call sites employ a using block to get
        /// the semantics that we need around this dependency recording bracket.
        /// </summary>
        private sealed class NoDependencyCounter : IDisposable
        {
            private DfirRoot _dfirRoot;
            /// <summary>
            /// The counter nests. Two open handles give a count of 2, and tracking resumes only
            /// when both have been disposed and the count is back to 0.
            /// </summary>
            public NoDependencyCounter(DfirRoot dfirRoot)
            {
                _dfirRoot = dfirRoot;
                _dfirRoot._noDependencyCount++;
            }

            /// <summary>
            /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
            /// </summary>
            /// <remarks>Disposing the returned object more than once is not an error.</remarks>
            public void Dispose()
            {
                if (_dfirRoot != null)
                {
                    // Clearing the reference makes a second Dispose do nothing, so the count can
                    // never drop below what was actually taken.
                    _dfirRoot._noDependencyCount--;
                    // Dispose can be called more than once, so we need to make subsequent calls not execute the code within this if block
                    _dfirRoot = null;
                }
            }
        }

        private readonly HashSet<DfirDependencyItem> _dependencies = new HashSet<DfirDependencyItem>();
        private readonly Dictionary<DfirElement, Stack<Diagram>> _enclosingDisableDiagramStackMap = new Dictionary<DfirElement, Stack<Diagram>>();
        private readonly HashSet<ValriTor> _semanticSignatures = new HashSet<ValriTor>();
        private int _noDependencyCount;
        private List<DataItem> _dataItems;
        private int _nextDataItemUniqueId;
        private int _nextTerminalUniqueId;
        private int _nextNodeUniqueId;
        private int _nextNonDiagramNodeUniqueId;
        private CompileSpecification _compileSpecification;
    }
}
