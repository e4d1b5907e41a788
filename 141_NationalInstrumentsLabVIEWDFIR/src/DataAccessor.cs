using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// A Data Accessor is a node that handles all reads and writes of data items.
    /// </summary>
    public sealed class DataAccessor : Node
    {
        private DataAccessor(Diagram parentDiagram, DataItem dataItem, Direction direction) : 
            base(parentDiagram)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");

            // A null data item is allowed and gives a Void-typed terminal, so the accessor has no
            // assumed type.
            this.DataItem = dataItem;

            if (dataItem == null)
            {
                this.Terminal = CreateTerminal(direction, BuiltinDataType.Void);
            }
            else
            {
                // The terminal takes the item's declared type, and the direction decides whether
                // this node reads or writes.
                this.Terminal = CreateTerminal(direction, dataItem.DataType);
            }
        }

        private DataAccessor(Diagram newParentDiagram, DataAccessor nodeToCopy, NodeCopyInfo copyInfo) :
            base(newParentDiagram, nodeToCopy, copyInfo)
        {
            if (nodeToCopy.DataItem != null)
            {
                // Within the same VI the copy keeps pointing at the original data item, so both
                // accessors share it.
                if (nodeToCopy.VI == newParentDiagram.VI)
                {
                    this.DataItem = nodeToCopy.DataItem;
                }
                else
                {
                    DataItem mappedDataItem;
                    // Across VIs the copy mapping is checked first, so several accessors of one
                    // item map to a single new item.
                    if (copyInfo.TryGetMappingFor(nodeToCopy.DataItem, out mappedDataItem))
                    {
                        this.DataItem = mappedDataItem;
                    }
                    else
                    {
                        // The new item is recorded in the mapping so that later accessors of the
                        // same item reuse this clone.
                        this.DataItem = CloneDataItemToNewVI(newParentDiagram.VI, nodeToCopy.DataItem);
                        copyInfo.AddOldToNewMapping(nodeToCopy.DataItem, this.DataItem);
                    }
                }
            }

            // The terminal is looked up by index after the base copy, and is not recreated.
            this.Terminal = Terminals[nodeToCopy.Terminal.Index];
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private DataItem CloneDataItemToNewVI(VirtualInstrument newVI, DataItem dataItemToCopy)
        {
            // The clone drops the binding info and the connector pane settings, because they
            // belong to the source VI; the -1 index matches None.
            DataItem newDataItem = new DataItem(newVI, dataItemToCopy.Name, dataItemToCopy.DataType, DataServices.CopyData(dataItemToCopy.DefaultValue),
                dataItemToCopy.AdaptToDiagramType, dataItemToCopy.BufferSize, dataItemToCopy.IsLatched, new List<DataItemBindingInfo>(),
                DataItemConnectorPaneConfiguration.None, -1);
            return newDataItem;
        }

        /// <summary>
        /// Copies the Node into the new parent Node.
        /// </summary>
        /// <param name="newParentNode">The Node where this is to be copied.</param>
        /// <param name="copyInfo">The copy info.</param>
        /// <returns>The new Node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo) { return new DataAccessor((Diagram)newParentNode, this, copyInfo); }

        /// <summary>
        /// Whether or not nodes of this type causes side effects at runtime.
        /// </summary>
        public override bool CausesRuntimeSideEffects { get { return true; } }

        /// <summary>
        /// Whether or not nodes of this type causes invariant side effects.
        /// </summary>
        public override bool CausesVIInvariantSideEffects { get { return false; } }

        /// <summary>
        /// The DataItem that this Data Accessor is listed against.  If the data item is a specialized data item, this again should should
        /// resolve to its "base" type, which is the type that all accesses of the specialized data item should be done against.
        /// </summary>
        public DataItem DataItem { get; private set; }

        /// <summary>
        /// Whether or not nodes of this type yields.
        /// </summary>
        public override bool IsYielding { get { return false; } }

        /// <summary>
        /// The terminal of the Data Accessor node.  Data Accessor nodes will always have only one terminal -- the range terminal.  This range terminal
        /// will either be a source (direction output) or sink (direction input).
        /// </summary>
        public Terminal Terminal { get; private set; }

        /// <summary>
        /// Whether or not nodes of this type reads state from a runtime environment.
        /// </summary>
        public override bool ReliesOnRuntimeState { get { return true; } }

        /// <summary>
        /// Whether or not nodes of this type reads state from an invariant environment.
        /// </summary>
        public override bool ReliesOnVIInvariantState { get { return false; } }

        /// <summary>
        /// Creates a Data Accessor node on the specified Diagram for the specified data item, writing or reading the data item depending on the specified direction.
        /// </summary>
        /// <param name="parentDiagram">The Diagram to create the data accessor node on.  It is the callers responsibility to ensure that the diagram is on the same VI
        /// that the data item is on (if a data item has been passed in)</param>
        /// <param name="dataItem">The data item that is to be accessed by this node.  This can be null, in which case no type of the data item will be assumed and
        /// the data accessor will have a Void terminal.</param>
        /// <param name="direction">The direction to use for the terminal, should be Input or Output.</param>
        /// <returns>The created Data Accessor node.</returns>
        public static DataAccessor Create(Diagram parentDiagram, DataItem dataItem, Direction direction)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            return new DataAccessor(parentDiagram, dataItem, direction);
        }

        /// <summary>
        /// Accepts a visitor that implements the <see cref="INodeVisitor"/> interface.
        /// </summary>
        public override void AcceptVisitor(INodeVisitor visitor) { visitor.VisitDataAccessor(this); }
    }

    /// <summary>
    /// A DataItem represents a custom data item attached to a vi.  These can be data items that live on the front panel
    /// as controls/indicators, or data items that are local or global variables, or data items that exist as in/out
    /// parameters on the connector pane.
    /// </summary>
    public sealed class DataItem
    {
        /// <summary>
        /// Creates a new DataItem for the specified VI.
        /// </summary>
        /// <param name="parentVI">The VI to associate this data item with.</param>
        /// <param name="name">The name that should be used for the data item -- serves as the initial name to pick.</param>
        /// <param name="dataType">The data type that the data item should have as a base or default type.  Access to the data item
        /// will access with this type or its derivatives unless otherwise specified.</param>
        /// <param name="defaultValue">The default value of the data item.  If left blank, there is no default value.</param>
        /// <param name="adaptToType">Whether or not the data item should adapt to the type at the diagram -- false means always use the type passed in here, true means
        /// the adapt to type mechanism should be employed.</param>
        /// <param name="bufferSize">The buffer size of the data item.  If this is non-zero, there will be a capacity to this data item as a FIFO queue.</param>
        /// <param name="isLatched">Whether or not this data item is latched.  If non false, any read of this item should read the last value written.</param>
        /// <param name="bindingInfo">The binding info for this data item, used to map front panel controls to properties.</param>
        /// <param name="connectorPaneConfiguration">The connector pane configuration.</param>
        /// <param name="connectorPaneIndex">The connector pane index.</param>
        /// <exception cref="ArgumentException">A connector pane configuration is specified but a connector pane index is not sent in or vice versa.</exception>
        internal DataItem(VirtualInstrument parentVI, string name, IDataType dataType, object defaultValue, bool adaptToType, int bufferSize, bool isLatched, IList<DataItemBindingInfo> bindingInfo, DataItemConnectorPaneConfiguration connectorPaneConfiguration, int connectorPaneIndex)
        {
            Verifier.VerifyArgumentIsNotNull(parentVI, "parentVI");
            Verifier.VerifyArgumentIsNotNull(name, "name");

            // The connector pane configuration and index must agree: None goes with a negative
            // index, and any other configuration needs an index of 0 or more.
            if (connectorPaneConfiguration != DataItemConnectorPaneConfiguration.None && connectorPaneIndex < 0)
            {
                throw new ArgumentException("DataItem cannot be configured to be on the connector pane with an invalid connector pane index.", "connectorPaneIndex");
            }

            if (connectorPaneConfiguration == DataItemConnectorPaneConfiguration.None && connectorPaneIndex >= 0)
            {
                throw new ArgumentException("DataItem cannot have a connector pane index without having a connector pane direction.");
            }

            if (defaultValue != null)
            {
                // The default value check runs only when a default is given; a null default skips
                // any type matching.
                IDataType defaultValueTypeType = defaultValue.GetDataType();

                // If the buffered size is not 1, then this is a queue and we must have an actual generic type of the data type as the data type we tried to pass in.
                if (bufferSize > 1)
                {
                    // With bufferSize above 1 the default must be a generic collection whose first
                    // type argument fits the item's type.
                    if (!defaultValueTypeType.IsGenericType || !dataType.IsAssignableFrom(defaultValueTypeType.GetGenericArguments()[0]))
                    {
                        throw new ArgumentException("DataItem's type does not match the type of its default value");
                    }
                }
                else
                {
                    // If the buffer size is 1, then not being generic is fine, but we need to make sure that the data type we tried to pass in is assignable from the default.
                    if (!dataType.IsAssignableFrom(defaultValueTypeType))
                    {
                        throw new ArgumentException("DataItem's type does not match the type of its default value");
                    }
                }
            }

            ParentVI = parentVI;
            Name = name;
            // The compiled name can be changed later to resolve name collisions, while Name stays
            // fixed.
            this.CompiledName = name; // By default, the compiled name is the same as the name.
            DataType = dataType;
            DefaultValue = defaultValue;
            AdaptToDiagramType = adaptToType;
            BufferSize = bufferSize;
            IsLatched = isLatched;
            BindingInfo = bindingInfo;
            ConnectorPaneConfiguration = connectorPaneConfiguration;
            ConnectorPaneIndex = connectorPaneIndex;

            // Generate a unique ID that we can use later to identify this data item.
            this.UniqueId = ParentVI.GetNextDataItemUniqueId();

            // Tell the VI to associate us, which allows the VI to finish initializing us (like attributes).
            ParentVI.AssociateDataItem(this);
        }

        /// <summary>
        /// Gets or sets the adapt to diagram type.
        /// </summary>
        public bool AdaptToDiagramType { get; private set; }

        /// <summary>
        /// List of information describing how the data item is routed to specific controls or properties of controls.
        /// </summary>
        public IList<DataItemBindingInfo> BindingInfo { get; private set; }

        /// <summary>
        /// Gets or sets the size of the buffer.
        /// </summary>
        public int BufferSize { get; private set; }

        /// <summary>
        /// Gets whether or not this data item is latched.
        /// </summary>
        public bool IsLatched { get; private set; }

        /// <summary>
        /// The compiled name of the data item.  This is the name that is going to be used when compiling the driver and/or interface.  Most of the time,
        /// this will be the same as the <see cref="Name"/>.  We use this essentially to manage name collisions
        /// and to ensure that accesses of the data item can all happen without confusion, since local variables cannot be placed on wires, but local variable accesses
        /// (the data accessor) can.
        /// </summary>
        public string CompiledName { get; set; }

        /// <summary>
        /// The configuration for the connector pane.
        /// This indicates whether the connector pane is not to be placed on the connector pane, is an input, or is an output.
        /// </summary>
        public DataItemConnectorPaneConfiguration ConnectorPaneConfiguration { get; private set; }

        /// <summary>
        /// The index where this data item should be placed on the connector pane relative to all other data items on the connector pane
        /// that have the same direction in the list.
        /// </summary>
        public int ConnectorPaneIndex { get; private set; }

        /// <summary>
        /// The data type for this data item.
        /// </summary>
        public IDataType DataType { get; set; }

        /// <summary>
        /// The default value of the data item if there is one, can be null.
        /// </summary>
        public object DefaultValue { get; set; }

        /// <summary>
        /// The name of the data item.  This is stored here for debugging purposes only.  In many cases, this name gets reinterpreted and de-uniquified when
        /// it gets byte-flattened into strings.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// The <see cref="VirtualInstrument"/> that this data item is listed against.
        /// </summary>
        public VirtualInstrument ParentVI { get; private set; }

        /// <summary>
        /// Unique identifier for this data item.
        /// </summary>
        public int UniqueId { get; private set; }

        /// <summary>
        /// Gets an attribute from this data item.
        /// </summary>
        /// <param name="token">The attribute token.</param>
        /// <returns>The attribute.  If the attribute does not exist, the default will be initialized and returned.</returns>
        public T GetAttribute<T>(AttributeToken<T> token) where T : new() { return ParentVI.GetAttribute(token, this); }

        /// <summary>
        /// Gets an attribute from this data item.
        /// </summary>
        /// <param name="token">The attribute token.</param>
        /// <returns>The attribute.  If the attribute does not exist, the default will be initialized and returned.</returns>
        public T GetAttribute<T>(SparseAttributeToken<T> token) where T : new() { return ParentVI.GetAttribute(token, this); }

        /// <summary>
        /// Determines if the specified token exists on the data item.
        /// </summary>
        /// <param name="token">The attribute token.</param>
        /// <returns>Whether or not the attribute exists.</returns>
        public bool HasAttribute<T>(AttributeToken<T> token) where T : new() { return ParentVI.HasAttribute(token, this); }

        /// <summary>
        /// Determines if the specified token exists on the data item.
        /// </summary>
        /// <param name="token">The attribute token.</param>
        /// <returns>Whether or not the attribute exists.</returns>
        public bool HasAttribute<T>(SparseAttributeToken<T> token) where T : new() { return ParentVI.HasAttribute(token, this); }

        /// <summary>
        /// Sets an attribute from this data item.
        /// </summary>
        /// <param name="token">The attribute token to set.</param>
        /// <param name="value">The value of the attribute.</param>
        public void SetAttribute<T>(AttributeToken<T> token, T value) where T : new() { ParentVI.SetAttribute(token, this, value); }

        /// <summary>
        /// Sets an attribute from this data item.
        /// </summary>
        /// <param name="token">The attribute token to set.</param>
        /// <param name="value">The value of the attribute.</param>
        public void SetAttribute<T>(SparseAttributeToken<T> token, T value) where T : new() { ParentVI.SetAttribute(token, this, value); }
    }

    /// <summary>
    /// Represents a binding of a particular data item to a property of a control (or the control itself) on the front panel of the VI.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "Equality operator behavior is not different for this type.")]
    public struct DataItemBindingInfo
    {
        /// <summary>
        /// The type of the property we want to bind the data item to.
        /// </summary>
        public IDataType PropertyType { get; set; }

        /// <summary>
        /// A moderator that determines what to do with a write to the data item that has been bound to a property.  This is used if the moderator needs to cooperate
        /// with the DIR to provide the updated value using a DIR subgraph.
        /// </summary>
        public IPropertyTypeModerator Moderator { get; set; }

        /// <summary>
        /// The canonical name of the property that the data item is bound to.
        /// </summary>
        public string PropertyName { get; set; }

        /// <summary>
        /// The path to the control that is to have its property bound to the data item.
        /// </summary>
        public QualifiedName ControlName { get; set; }

        /// <summary>
        /// Whether or not the property is read only.  If so, the GetAttribute property will fail if the DataItem is referenced in a code portion that is not enclosed
        /// in a setter property node.
        /// </summary>
        public bool IsReadOnly { get; set; }
    }
}
