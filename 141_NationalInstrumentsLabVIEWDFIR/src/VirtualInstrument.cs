using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// A VirtualInstrument is a diagram-dataflow graph that represents the compute model that annotations operate over.
    /// </summary>
    [DebuggerDisplay("VirtualInstrument: Name={Name}, IsReentrant={IsReentrant}")]
    public sealed class VirtualInstrument : Structure
    {
        #region fields
        private List<DataItem> _dataItems;

        private int _nextDataItemUniqueId;
        private int _nextTerminalUniqueId;
        private int _nextUniqueId;
        #endregion

        #region constructor
        /// <summary>
        /// The base is given no parent diagram, since a VI is always the root of the tree.
        /// </summary>
        private VirtualInstrument() : base(null)
        {
            // Node ids start at 1, and the first id goes to the block diagram below; terminal and
            // data item ids start at 0 and have their own counters.
            _nextUniqueId = 1;
            _nextTerminalUniqueId = 0;
            _nextDataItemUniqueId = 0;
            AttributeDictionary = new AttributeDictionary();
            _dataItems = new List<DataItem>();
            // Reading BlockDiagram needs Diagrams[0], so the base constructor must already have
            // created the diagram.
            BlockDiagram.UniqueId = GetNextUniqueId();
        }
        #endregion

        #region properties
        /// <summary>
        /// A single store per VI holds every attribute value, keyed by token, owner unique id and
        /// bin, so nodes, terminals and data items with equal ids do not collide.
        /// </summary>
        internal AttributeDictionary AttributeDictionary { get; private set; }

        /// <summary>
        /// Gets a read-only list of the top-level data items for this instrument.
        /// </summary>
        public ReadOnlyCollection<DataItem> DataItems
        {
            // Returns a read-only view over the live list, so callers see items added later
            // through AssociateDataItem.
            get { return _dataItems.AsReadOnly(); }
        }

        /// <summary>
        /// True iff this virtual instrument is marked as reentrant.
        /// </summary>
        public bool IsReentrant { get; set; }

        // Overrides Structure's property with a conservative value.
        /// <summary>
        /// True iff this virtual instrument yields execution at some point.
        /// </summary>
        public override bool IsYielding
        {
            // Always true for a VI, since its diagram may contain yielding nodes.
            get { return true; }
        }

        /// <summary>
        /// Gets or sets the name of this virtual instrument.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets the Diagram associated with this VirtualInstrument where Nodes execute.
        /// </summary>
        public Diagram BlockDiagram
        {
            get
            {
                //SAME INVARIANT AS ITERATION STRUCTURE:  There must be exactly one diagram in this structure.
                // If there is not, the model is in an invalid state and should be caught elsewhere in the validation code.
                return Diagrams[0];
            }
        }
        #endregion

        /// <summary>
        /// Creates a new instance of the <see cref="VirtualInstrument"/> class.
        /// </summary>
        /// <returns>The created virtual instrument.</returns>
        public static VirtualInstrument Create()
        {
            return new VirtualInstrument();
        }

        #region methods
        /// <see cref="Node.AcceptVisitor"/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitVirtualInstrument(this);
        }

        internal void AssociateDataItem(DataItem dataItem)
        {
            Verifier.VerifyArgumentIsNotNull(dataItem, "dataItem");

            _dataItems.Add(dataItem);
        }

        /// <see cref="Node.CopyNodeInto"/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // A VI is a root and can never be copied into another parent.
            throw new NotSupportedException ();
        }

        /// <summary>
        /// Creates a base <see cref="AttributeToken{T}"/>. This attribute token has a globally unique id for this virtual instrument.
        /// </summary>
        /// <typeparam name="T">Type of attribute data.</typeparam>
        /// <returns>The created token.</returns>
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "This is needed for a factory method")]
        public AttributeToken<T> CreateAttributeToken<T>() where T : new()
        {
   		    // Unnamed tokens cannot be looked up later, so the caller must keep the reference.
   		    return new AttributeToken<T>(this, null);
        }

        /// <summary>
        /// Creates a named base <see cref="AttributeToken{T}"/>.  This attribute token has a globally unique id for this virtual instrument.  The name is used to store/retrieve the token for later use without having to explicitly track this token through your code.
        /// </summary>
        /// <typeparam name="T">Type of attribute data.</typeparam>
        /// <param name="name">The name of the index.</param>
        /// <returns>The created token.</returns>
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "This is needed for a factory method")]
        public AttributeToken<T> CreateAttributeToken<T>(string name) where T : new()
        {
            return new AttributeToken<T>(this, name);
        }

        /// <summary>
        /// Creates a new data item.
        /// </summary>
        /// <param name="name">The name of the new data item.</param>
        /// <param name="dataType">The data type of the new data item.</param>
        /// <returns>The created data item.</returns>
        public DataItem CreateDataItem (string name, IDataType dataType)
        {
            // A plain data item has no default value, no buffer, no binding, and is not on the
            // connector pane (index -1).
            return new DataItem (this, name, dataType, null, false, 0, false, new DataItemBindingInfo [0], DataItemConnectorPaneConfiguration.None, -1);
        }

        /// <summary>
        /// Creates a data item.
        /// </summary>
        /// <param name="name">The name of the new data item.</param>
        /// <param name="dataType">The data type of the new data item.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="adaptToType">True iff we performed a datatype adaptation to get the value to its type.</param>
        /// <param name="bufferSize">The default buffer size.</param>
        /// <param name="isLatched">True iff this data item is latched.</param>
        /// <param name="bindingInfo">The communications information defined by a CPC file.</param>
        /// <returns>The created data item.</returns>
        public DataItem CreateDataItem (string name, IDataType dataType, object defaultValue, bool adaptToType, int bufferSize, bool isLatched, IList<DataItemBindingInfo> bindingInfo)
        {
            return new DataItem(this, name, dataType, defaultValue, adaptToType, bufferSize, isLatched, bindingInfo, DataItemConnectorPaneConfiguration.None, -1);
        }

        /// <summary>
        /// Creates a data item.
        /// </summary>
        /// <param name="name">The name of the new data item.</param>
        /// <param name="dataType">The data type of the new data item.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="adaptToType">True iff we performed a datatype adaptation to get the value to its type.</param>
        /// <param name="bufferSize">The default buffer size.</param>
        /// <param name="isLatched">True iff this data item is latched.</param>
        /// <param name="bindingInfo">The communications information defined by a CPC file.</param>
        /// <param name="configuration">The panel configuration of this data item.</param>
        /// <param name="connectorPaneIndex">The index in to the <see cref="ConnectorPane"/> that this data item is assigned.</param>
        /// <returns>The created data item.</returns>
        public DataItem CreateDataItem (string name, IDataType dataType, object defaultValue, bool adaptToType, int bufferSize, bool isLatched, IList<DataItemBindingInfo> bindingInfo, DataItemConnectorPaneConfiguration configuration, int connectorPaneIndex)
        {
            return new DataItem (this, name, dataType, defaultValue, adaptToType, bufferSize, isLatched, bindingInfo, configuration, connectorPaneIndex);
        }

        /// <summary>
        /// Creates a base <see cref="SparseAttributeToken{T}"/>.  This attribute token has a globally unique id for this virtual instrument.
        /// </summary>
        /// <typeparam name="T">Type of attribute data.</typeparam>
        /// <returns>The created token.</returns>
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "This is needed for a factory method")]
        public SparseAttributeToken<T> CreateSparseAttributeToken<T>() where T : new()
        {
   		    return new SparseAttributeToken<T>(this, null);
        }

        /// <summary>
        /// Creates a named base <see cref="SparseAttributeToken{T}"/>.  This attribute token has a globally unique id for this virtual instrument.  The name is used to store/retrieve the token for later use without having to explicitly track this token through your code.
        /// </summary>
        /// <typeparam name="T">Type of attribute data.</typeparam>
        /// <param name="name">The name of the index.</param>
        /// <returns>The created token.</returns>
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "This is needed for a factory method")]
        public SparseAttributeToken<T> CreateSparseAttributeToken<T>(string name) where T : new()
        {
            return new SparseAttributeToken<T>(this, name);
        }

        internal T GetAttribute<T>(AttributeToken<T> index, Node node) where T : new()
        {
            return AttributeDictionary.GetAttribute(index, node.UniqueId, AttributeBin.NodeBin);
        }

        internal T GetAttribute<T>(AttributeToken<T> index, DataItem dataItem) where T : new()
        {
            return AttributeDictionary.GetAttribute(index, dataItem.UniqueId, AttributeBin.DataItemBin);
        }

        internal T GetAttribute<T>(AttributeToken<T> index, Terminal terminal) where T : new()
        {
            return AttributeDictionary.GetAttribute(index, terminal.UniqueId, AttributeBin.TerminalBin);
        }

        internal T GetAttribute<T>(SparseAttributeToken<T> index, Node node) where T : new()
        {
            return AttributeDictionary.GetAttribute(index, node.UniqueId, AttributeBin.NodeBin);
        }

        internal T GetAttribute<T>(SparseAttributeToken<T> index, DataItem dataItem) where T : new()
        {
            return AttributeDictionary.GetAttribute(index, dataItem.UniqueId, AttributeBin.DataItemBin);
        }

        internal T GetAttribute<T>(SparseAttributeToken<T> index, Terminal terminal) where T : new()
        {
            return AttributeDictionary.GetAttribute(index, terminal.UniqueId, AttributeBin.TerminalBin);
        }

        /// <summary>
        /// Retrieves a named <see cref="AttributeToken{T}"/>. If the token doesn't exists, the index isn't initialized and HasIndex should be called to verify that the index exists.
        /// </summary>
        /// <typeparam name="T">Type of attribute data.</typeparam>
        /// <param name="name">The name of the index.</param>
        /// <returns>The attribute token associated with the given name; otherwise null.</returns>
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "Easier to do it this way then force everyone to cast")]
        public AttributeToken<T> GetNamedAttributeToken<T>(string name) where T : new()
        {
            return AttributeDictionary.GetNamedAttributeToken<T>(name);
        }

        /// <summary>
        /// Retrieves a named <see cref="SparseAttributeToken{T}"/>. If the token doesn't exist, the index isn't initialized and HasIndex should be called to verify that the index exists.
        /// </summary>
        /// <typeparam name="T">Type of attribute data.</typeparam>
        /// <param name="name">The name of the index.</param>
        /// <returns>The attribute token associated with the given name; otherwise null.</returns>
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "Easier to do it this way then force everyone to cast")]
        public SparseAttributeToken<T> GetNamedSparseAttributeToken<T>(string name) where T : new()
        {
            return AttributeDictionary.GetNamedSparseAttributeToken<T>(name);
        }

        internal int GetNewAttribute()
        {
            return AttributeDictionary.NewAttribute();
        }

        internal int GetNextDataItemUniqueId()
        {
            // Post-increment hands out the current value, so ids are sequential from the starting
            // value and are never reused for this VI.
            return _nextDataItemUniqueId++;
        }

        internal int GetNextTerminalUniqueId()
        {
            return _nextTerminalUniqueId++;
        }

        internal int GetNextUniqueId ()
        {
            return _nextUniqueId++;
        }

        /// <summary>
        /// Gets a <see cref="AttributeToken{T}"/> by name.  If the token already exists, the attribute's type must be the same as the request type, otherwise you'll find a runtime exception.
        /// </summary>
        /// <typeparam name="T">Type of attribute data.</typeparam>
        /// <param name="name">The name of the attribute token.</param>
        /// <returns>The found token if it exists or a new named token if it does not exist.</returns>
        public AttributeToken<T> GetOrCreateNamedAttributeToken<T>(string name) where T : new()
        {
            // The purpose of this function is to provide an initialization-independent mechanism for requesting named attribute tokens.
            if (HasNamedBaseAttributeToken(name))
            {
                return GetNamedAttributeToken<T>(name);
            }

            return CreateAttributeToken<T>(name);
        }

        /// <summary>
        /// Gets a <see cref="SparseAttributeToken{T}"/> by name.  If the token already exists, the attribute's type must be the same as the request type, otherwise you'll find a runtime exception.
        /// </summary>
        /// <typeparam name="T">Type of attribute data.</typeparam>
        /// <param name="name">The name of the attribute token.</param>
        /// <returns>The found token if it exists or a new named token if it does not exist.</returns>
        public SparseAttributeToken<T> GetOrCreateNamedSparseAttributeToken<T>(string name) where T : new()
        {
            // The purpose of this function is to provide an initialization-independent mechanism for requesting named attribute tokens.
            if (HasNamedBaseAttributeToken(name))
            {
                return GetNamedSparseAttributeToken<T>(name);
            }

            return CreateSparseAttributeToken<T>(name);
        }

        internal bool HasAttribute<T>(AttributeToken<T> index, Node node) where T : new()
        {
            return AttributeDictionary.HasAttribute(index, node.UniqueId, AttributeBin.NodeBin);
        }

        internal bool HasAttribute<T>(AttributeToken<T> index, DataItem dataItem) where T : new()
        {
            return AttributeDictionary.HasAttribute(index, dataItem.UniqueId, AttributeBin.DataItemBin);
        }

        internal bool HasAttribute<T>(AttributeToken<T> index, Terminal terminal) where T : new()
        {
            return AttributeDictionary.HasAttribute(index, terminal.UniqueId, AttributeBin.TerminalBin);
        }

        internal bool HasAttribute<T>(SparseAttributeToken<T> index, Node node) where T : new()
        {
            return AttributeDictionary.HasAttribute(index, node.UniqueId, AttributeBin.NodeBin);
        }

        internal bool HasAttribute<T>(SparseAttributeToken<T> index, DataItem dataItem) where T : new()
        {
            return AttributeDictionary.HasAttribute(index, dataItem.UniqueId, AttributeBin.DataItemBin);
        }

        internal bool HasAttribute<T>(SparseAttributeToken<T> index, Terminal terminal) where T : new()
        {
            return AttributeDictionary.HasAttribute(index, terminal.UniqueId, AttributeBin.TerminalBin);
        }

        /// <summary>
        /// Determines if a given named <see cref="AttributeToken{T}"/> exists.
        /// </summary>
        /// <param name="name">The name of the token.</param>
        /// <returns>True iff a token with the given name can be found; otherwise false.</returns>
        public bool HasNamedBaseAttributeToken(string name)
        {
            return AttributeDictionary.HasNamedBaseAttributeToken(name);
        }

        internal void SetAttribute<T>(AttributeToken<T> index, Node node, T value) where T : new()
        {
            AttributeDictionary.SetAttribute(index, node.UniqueId, AttributeBin.NodeBin, value);
        }

        internal void SetAttribute<T>(AttributeToken<T> index, DataItem dataItem, T value) where T : new()
        {
            AttributeDictionary.SetAttribute(index, dataItem.UniqueId, AttributeBin.DataItemBin, value);
        }

        internal void SetAttribute<T>(AttributeToken<T> index, Terminal terminal, T value) where T : new()
        {
            AttributeDictionary.SetAttribute(index, terminal.UniqueId, AttributeBin.TerminalBin, value);
        }

        internal void SetAttribute<T>(SparseAttributeToken<T> index, Node node, T value) where T : new()
        {
            AttributeDictionary.SetAttribute(index, node.UniqueId, AttributeBin.NodeBin, value);
        }

        internal void SetAttribute<T>(SparseAttributeToken<T> index, DataItem dataItem, T value) where T : new()
        {
            AttributeDictionary.SetAttribute(index, dataItem.UniqueId, AttributeBin.DataItemBin, value);
        }

        internal void SetAttribute<T>(SparseAttributeToken<T> index, Terminal terminal, T value) where T : new()
        {
            AttributeDictionary.SetAttribute(index, terminal.UniqueId, AttributeBin.TerminalBin, value);
        }
        #endregion
    }
}
