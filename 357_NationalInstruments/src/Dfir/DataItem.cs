using System;
using System.Diagnostics;
using System.Collections.Generic;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using IPropertyTypeModerator = NationalInstruments.SourceModel.IPropertyTypeModerator;
using ISortableDataItem = NationalInstruments.SourceModel.ISortableDataItem;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// DataItem contains the definition of a variable
    /// </summary>
    [DebuggerDisplay("DataItem: {Name}, {DataType}, {ConnectorPaneIndex}, {ConnectorPaneConfiguration}")]
    public sealed class DataItem : DfirElement, ISortableDataItem
    {
        /// <summary>
        /// The type is kept in a field so the DataType setter can convert the default value and
        /// update dependencies.
        /// </summary>
        private ValriTor _dataType;
        private DfirRoot _dfirRoot;
        internal DataItem(
            DfirRoot parentDfirRoot,
            string name,
            ValriTor dataType,
            object defaultValue,
            bool adaptToType,
            int bufferSize,
            bool isLatched,
            IList<DataItemBindingInfo> bindingInfo,
            NIParameterPassingRule inputConnectorPaneRule,
            NIParameterPassingRule outputConnectorPaneRule,
            int connectorPaneIndex,
            string connectorPaneName)
        {
            Verifier.VerifyArgumentIsNotNull(parentDfirRoot, "parentDfirRoot");
            Verifier.VerifyArgumentIsNotNull(name, "name");

            // An undefined enum value is only logged here; construction continues.
            Log.Assert(1687909714u, Enum.IsDefined(typeof (NIParameterPassingRule), inputConnectorPaneRule) ,"DataItem constructor: inputConnectorPaneRule parameter has invalid enum value: " + inputConnectorPaneRule.ToString());
            Log.Assert(3064617967u, Enum.IsDefined(typeof (NIParameterPassingRule), outputConnectorPaneRule),"DataItem constructor: outputConnectorPaneRule parameter has invalid enum value: " + outputConnectorPaneRule.ToString());

            // An item counts as on the connector pane when either its input or its output rule is
            // not DontCare.
            bool isOnConnectorPane = !(inputConnectorPaneRule == NIParameterPassingRule.DontCare
                                       && outputConnectorPaneRule == NIParameterPassingRule.DontCare);
            // On the pane the index must be at least 0; off the pane it must be negative,
            // conventionally -1.
            if (isOnConnectorPane && (connectorPaneIndex < 0))
            {
                throw new System.ArgumentException(
                    "DataItem cannot be configured to be on the connector pane with an invalid connector pane index.",
                    "connectorPaneIndex");
            }
            else if (!isOnConnectorPane && (connectorPaneIndex >= 0))
            {
                throw new System.ArgumentException(
                    "DataItem cannot have a connector pane index without having a connector pane direction.",
                    "connectorPaneIndex");
            }

            _dfirRoot = parentDfirRoot;
            Name = name;
            CompiledName = name;
            // Assigned to the field, not the property, so no default-value conversion or
            // dependency registration runs during construction.
            _dataType = dataType;
            // This assignment goes through the setter, so the default is checked against the type
            // assigned just before; the type must therefore be set first.
            DefaultValue = defaultValue;
            AdaptToDiagramType = adaptToType;
            BufferSize = bufferSize;
            IsLatched = isLatched;
            BindingInfo = bindingInfo;
            ConnectorPaneInputPassingRule = inputConnectorPaneRule;
            ConnectorPaneOutputPassingRule = outputConnectorPaneRule;
            ConnectorPaneIndex = connectorPaneIndex;
            ConnectorPaneName = connectorPaneName;
            // The id is taken before registering with the root, so the item already has its id
            // when the root records it.
            UniqueId = parentDfirRoot.GetNextDataItemUniqueId();
            _dfirRoot.AssociateDataItem(this);

            // The lists are created last; the overload that takes accessors then replaces
            // DataAccessors.
            DataAccessors = new List<DataAccessor>();
            DependentNodes = new List<Node>();
        }

        internal DataItem(
            DfirRoot parentDfirRoot,
            string name,
            ValriTor dataType,
            object defaultValue,
            bool adaptToType,
            int bufferSize,
            bool isLatched,
            IList<DataItemBindingInfo> bindingInfo,
            NIParameterPassingRule inputConnectorPaneRule,
            NIParameterPassingRule outputConnectorPaneRule,
            int connectorPaneIndex,
            string connectorPaneName,
            IList<DataAccessor> accessors)
            : this(
                parentDfirRoot,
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
                connectorPaneName)
        {
            // Uses the caller's list as is, so any later Add or Remove on DataAccessors changes
            // that list.
            DataAccessors = accessors;
        }

        /// <summary>
        /// This method is in place to preserve backwards compatibility with existing clients.  It
        /// will replace calls to DataItem.BeginConfigurationChanges followed by 
        /// DataItem.ConnectorPaneConfiguration with a RemoveFromConnectorPane call.
        /// </summary>
        public void RemoveFromConnectorPane()
        {
            // Clears both passing rules and sets the index to -1; the connector pane name is left
            // untouched.
            SetConnectorPaneDefaultsFromConfiguration(DataItemConnectorPaneConfiguration.None);
        }

        /// <summary>
        /// Clones the DataItem into another DfirRoot
        /// </summary>
        internal DataItem Clone(DfirRoot dfirRoot, NodeCopyInfo info)
        {
            // Unlike CopyInto, this keeps the latch, bindings, connector pane rules, index and
            // name.
            DataItem toRet = dfirRoot.CreateDataItem(Name, DataType, DefaultValue, AdaptToDiagramType, BufferSize, IsLatched, BindingInfo, ConnectorPaneInputPassingRule, ConnectorPaneOutputPassingRule, ConnectorPaneIndex, ConnectorPaneName);
            toRet.AdaptToDiagramTypeBehavior = this.AdaptToDiagramTypeBehavior;
            toRet.CompiledName = this.CompiledName;
            toRet.SetSourceModelIds(this);
            // Records the old-to-new pair so later copies in the same operation reuse this clone.
            info.AddOldToNewMapping(this, toRet);
            return toRet;
        }

        /// <summary>
        /// Creates a clone of this DataItem in the given DfirRoot.
        /// </summary>
        /// <param name="dfirRoot">The DfirRoot to copy the data item into</param>
        /// <param name="info">NodeCopyInfo to store mapping of old to new data item, if needed</param>
        /// <returns>Cloned data item</returns>
        public DataItem CopyInto(DfirRoot dfirRoot, NodeCopyInfo info)
        {
            // We explicitly drop the connector pane configuration when copying. There are many cases
            // for which this helps us (including accumulators in for loops, unrolling for loops, and probably more).
            // If you would like to preserve the configuration, call the Clone variant, which
            // does preserve the configuration.
            DataItem toRet = dfirRoot.CreateDataItem(Name, DataType, DefaultValue, AdaptToDiagramType, BufferSize, false, null, NIParameterPassingRule.DontCare, NIParameterPassingRule.DontCare, -1);
            // The created item starts with CompiledName equal to Name, so the source's compiled
            // name is copied over it.
            toRet.CompiledName = this.CompiledName;
            toRet.SetSourceModelIds(this);
            info.AddOldToNewMapping(this, toRet);
            return toRet;
        }

        /// <summary>
        /// If true, the type of the data item will be modified to match the type(s) of the data accessors, if appropriate.
        /// </summary>
        public bool AdaptToDiagramType { get; set; }


        /// <summary>
        /// User defined behavior for what to do when the data item's accessors don't match the data item's type
        /// </summary>
        public TryGetAcceptableAccessorTypeFunction AdaptToDiagramTypeBehavior { get; set; }

        /// <summary>
        /// Binding information of the data item.
        /// </summary>
        public IList<DataItemBindingInfo> BindingInfo { get; private set; }

        /// <summary>
        /// Number of elements to buffer _including_ the currently generated element
        /// </summary>
        public int BufferSize { get; set; }

        /// <summary>
        /// Returns whether the data item is latched.
        /// </summary>
        public bool IsLatched { get; private set; }

        /// <summary>
        /// Compiled name of the data item.
        /// </summary>
        public string CompiledName { get; set; }

        /// <summary>
        /// Name of the connector pane of the data item
        /// </summary>
        public string ConnectorPaneName { get; private set; }

        /// <summary>
        /// Gets the DataAccessors that use this data item.
        /// </summary>
        public IList<DataAccessor> DataAccessors { get; private set; }

        /// <summary>
        /// Gets all nodes that make use of this DataItem.  This includes DataAccessors,
        /// For Loops, and While Loops, which are the direct users of the DataItem, as well
        /// as any parent node that contains them.
        /// 
        /// Consumers should be aware that the list returned by this can contain duplicates,
        /// as multiple data accessors for a given node may be listed.
        /// </summary>
        public IList<Node> DependentNodes { get; }

        /// <summary>
        /// Replaces the given sets of configuration bits for sorting
        /// and the indexes for sorting on the connector pane.
        /// </summary>
        public void SetConnectorPaneDefaultsFromConfiguration(DataItemConnectorPaneConfiguration newConfiguration)
        {
            // The Input, Output and InputOutput cases keep the current index and name; only None
            // resets the index, so an index of -1 can remain alongside a non-DontCare rule.
            switch (newConfiguration)
            {
                case DataItemConnectorPaneConfiguration.None:
                    ConnectorPaneInputPassingRule = NIParameterPassingRule.DontCare;
                    ConnectorPaneOutputPassingRule = NIParameterPassingRule.DontCare;
                    ConnectorPaneIndex = -1;
                    break;
                case DataItemConnectorPaneConfiguration.Input:
                    ConnectorPaneInputPassingRule = NIParameterPassingRule.Optional;
                    ConnectorPaneOutputPassingRule = NIParameterPassingRule.DontCare;
                    break;
                case DataItemConnectorPaneConfiguration.Output:
                    ConnectorPaneInputPassingRule = NIParameterPassingRule.DontCare;
                    ConnectorPaneOutputPassingRule = NIParameterPassingRule.Optional;
                    break;
                case DataItemConnectorPaneConfiguration.InputOutput:
                    ConnectorPaneInputPassingRule = NIParameterPassingRule.Optional;
                    ConnectorPaneOutputPassingRule = NIParameterPassingRule.Optional;
                    break;
                default:
                    // Any value outside the four cases is rejected and nothing is changed.
                    ExceptionGenerator.ArgumentOutOfRange(nameof(newConfiguration));
                    break;
            }
        }

        /// <summary>
        /// Gets the connector pane configuration
        /// </summary>
        public DataItemConnectorPaneConfiguration ConnectorPaneConfiguration
        {
            get
            {
                return DataItemHelper.NIParameterPassingRuleToConnectorPaneConfiguration(ConnectorPaneInputPassingRule, ConnectorPaneOutputPassingRule);
            }
        }

        /// <summary>
        /// Gets or sets how inputs on the connector pane of calls to this VI should interact with this data item
        /// </summary>
        public NIParameterPassingRule ConnectorPaneInputPassingRule { get; set; }

        /// <summary>
        /// Gets or sets how outputs on the connector pane of calls to this VI should interact with this data item
        /// </summary>
        public NIParameterPassingRule ConnectorPaneOutputPassingRule { get; set; }

        /// <summary>
        /// Connector pane index of the data item
        /// </summary>
        public int ConnectorPaneIndex { get; private set; }

        /// <summary>
        /// Sets the connector pane index and name of the data item
        /// </summary>
        public void UpdateConnectorPaneInfo(int connectorPaneIndex, string connectorPaneName)
        {
            // This bypasses the constructor's rule that the index is at least 0 exactly when the
            // item is on the connector pane.
            ConnectorPaneIndex = connectorPaneIndex;
            ConnectorPaneName = connectorPaneName;
        }

        /// <summary>
        /// The data type of the variable.  Must be a datatype that the target supports.  Changing this value while the DataItem
        /// is connected to DataAccessors will fail if the new data type is not compatible with the datatypes of existing
        /// DataAccessors.
        /// </summary>
        public ValriTor DataType
        {
            get { return _dataType; }
            set
            {
                // The existing default is converted from the old type to the new one before the
                // type changes, because the conversion needs both types.
                if (DefaultValue != null)
                {
                    _defaultValue = SemanticAnalysisTools.ConvertDataForDfirGraph(_dataType, DefaultValue, value);
                }

                _dataType = value;
                // Dependencies are recomputed from the new type; this throws if the item has been
                // removed from its graph, since the root is then null.
                _dfirRoot.AddDependencies(this, DfirDependencyForTypeHelper.CreateDfirDependenciesFromType(_dataType, _dfirRoot));
            }
        }

        private object _defaultValue;

        /// <summary>
        /// The default value for the variable.  This defaults to null, which means there is no default value.
        /// </summary>
        public object DefaultValue
        {
            get { return _defaultValue; }
            set
            {
                if (value != null)
                {
                    // A non-null value is checked against the current DataType; null is always
                    // accepted and means there is no default.
                    SemanticAnalysisTools.VerifyValueForValriTorForDfirGraph(DataType, value);
                }

                _defaultValue = value;
            }
        }

        /// <summary>
        /// Name is how the user will interface with the data item.  A variable named "a" must have a Name equal to "a"
        /// but a name equal to "a" doesn't imply a variable called "a"
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The root structure for this DataItem.  the DfirRoot is the first structure in the tree before going to code or frames.
        /// </summary>
        public override DfirRoot DfirRoot
        {
            get { return _dfirRoot; }
        }

        /// <summary>
        /// Gets the unique ID of the data item
        /// </summary>
        public int UniqueId { get; internal set; }

        /// <summary>
        /// Clear all data from the DataItem.  Generally does not need to be called externally.
        /// </summary>
        public void RemoveFromGraph()
        {
            _dfirRoot.DisassociateDataItem(this);
            // After this, DataType assignment and other calls that use the root fail.
            _dfirRoot = null;
        }
        
        /// <summary>
        /// Returns the specified attribute applied to the data item.
        /// </summary>
        public new T GetAttribute<T>(AttributeToken<T> token) where T : new()
        {
            return token.GetAttribute(this);
        }

        /// <summary>
        /// Returns the specified attribute applied to the data item.
        /// </summary>
        public new T GetAttribute<T>(SparseAttributeToken<T> token) where T : new()
        {
            return token.GetAttribute(this);
        }

        /// <summary>
        /// Returns a value indicating whether this data item currently has storage for the specified attribute token.
        /// </summary>
        public new bool HasAttributeStorage(BaseAttributeTokenCore token)
        {
            return token.HasAttributeStorage(this);
        }

        /// <summary>
        /// Sets the attribute of the data item.
        /// </summary>
        public new void SetAttribute<T>(AttributeToken<T> token, T value) where T : new()
        {
            token.SetAttribute(this, value);
        }

        /// <summary>
        /// Sets the attribute of the data item.
        /// </summary>
        public new void SetAttribute<T>(SparseAttributeToken<T> token, T value) where T : new()
        {
            token.SetAttribute(this, value);
        }

        /// <summary>
        /// Clears the attribute of the data item.
        /// </summary>
        public new void ClearAttribute<T>(AttributeToken<T> token) where T : new()
        {
            token.ClearAttribute(this);
        }

        /// <summary>
        /// Clears the attribute of the data item.
        /// </summary>
        public new void ClearAttribute<T>(SparseAttributeToken<T> token) where T : new()
        {
            token.ClearAttribute(this);
        }

        /// <summary>
        /// Determines if two DataItems are functionally equivalent
        /// </summary>
        /// <param name="dataItem">Other data item to compare against</param>
        /// <returns>True if they're functionally equivalent, false otherewise</returns>
        public bool IsFunctionallyEquivalentTo(DataItem dataItem)
        {
            // Make sure we aren't null
            if (dataItem == null)
            {
                return false;
            }

            // Make sure the names are equal.
            if (!String.Equals(dataItem.Name, Name, StringComparison.CurrentCulture))
            {
                return false;
            }

            // Make sure the data types are the same.
            if (!dataItem.DataType.Equals(DataType))
            {
                return false;
            }

            // Make sure that the latched bit matches.
            if (dataItem.IsLatched != IsLatched)
            {
                return false;
            }

            // Make sure that the buffer size matches.
            if (dataItem.BufferSize != BufferSize)
            {
                return false;
            }

            // Make sure that the connector pane configurations match.
            if (dataItem.ConnectorPaneConfiguration != ConnectorPaneConfiguration)
            {
                return false;
            }

            // Make sure that the connector pane index matches.
            if (dataItem.ConnectorPaneIndex != ConnectorPaneIndex)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Removes any binding from the DataItem.
        /// </summary>
        public void StripBindingInfo()
        {
            // Replaces the list with a new empty one, so other holders of the old list still see
            // the old bindings.
            BindingInfo = new List<DataItemBindingInfo>();
        }

        /// <summary>
        /// Returns if this item is an input
        /// </summary>
        public bool IsInput
        {
            // False for InputOutput; only a pure input counts.
            get { return ConnectorPaneConfiguration == DataItemConnectorPaneConfiguration.Input; }
        }

        /// <summary>
        /// Returns if this item is an output
        /// </summary>
        public bool IsOutput
        {
            get { return ConnectorPaneConfiguration == DataItemConnectorPaneConfiguration.Output; }
        }

        /// <summary>
        /// Returns if this item is on the connector pane
        /// </summary>
        public bool IsOnConnectorPane
        {
            get { return ConnectorPaneConfiguration != DataItemConnectorPaneConfiguration.None; }
        }

        /// <summary>
        /// Returns if this data item is a dynamic dispatch input
        /// </summary>
        public bool IsDynamicDispatchInput
        {
            get { return ConnectorPaneInputPassingRule == NIParameterPassingRule.DynamicDispatch; }
        }

        /// <summary>
        /// Returns if this data item is a dynamic dispatch output
        /// </summary>
        public bool IsDynamicDispatchOutput
        {
            get { return ConnectorPaneOutputPassingRule == NIParameterPassingRule.DynamicDispatch; }
        }
    }

    /// <summary>
    /// Describes how a data item is bound on its parent panel's frontpane
    /// </summary>
    public struct DataItemBindingInfo : IEquatable<DataItemBindingInfo>
    {
        /// <summary>
        /// Gets or sets the type of the control that the data item is bound to
        /// </summary>
        public Type PropertyType { get; set; }

        /// <summary>
        /// Gets or sets the moderator which is responsible for handling read/write between control and data item
        /// </summary>
        public IPropertyTypeModerator Moderator { get; set; }

        /// <summary>
        /// Gets or sets the name of the property this data item is bound to.  This is used by serialization.
        /// </summary>
        public string PropertyName { get; set; }

        /// <summary>
        /// Gets or sets the name of the control (that can include panels) that this data item is bound to.
        /// This is used by serialization.
        /// </summary>
        public QualifiedName ControlName { get; set; }

        /// <summary>
        /// Whether the binding corresponds to a read-only property
        /// </summary>
        public bool IsReadOnly { get; set; }

        /// <inheritdoc/>
        public bool Equals(DataItemBindingInfo other)
        {
            // Throws NullReferenceException when PropertyType is null; ControlName is compared by
            // its own Equals.
            return
                PropertyType.Equals(other.PropertyType)
                && Equals(Moderator, other.Moderator)
                && string.Equals(PropertyName, other.PropertyName)
                && ControlName.Equals(other.ControlName)
                && IsReadOnly.Equals(other.IsReadOnly);
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            return obj is DataItemBindingInfo && Equals((DataItemBindingInfo)obj);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            unchecked
            {
                // This hash uses the same fields as Equals, so equal values hash alike. With
                // unchecked, the multiply by 397 wraps on overflow instead of throwing.
                var hashCode = PropertyType.GetHashCode();
                hashCode = (hashCode*397) ^ (Moderator != null ? Moderator.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (PropertyName != null ? PropertyName.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ ControlName.GetHashCode();
                hashCode = (hashCode*397) ^ IsReadOnly.GetHashCode();
                return hashCode;
            }
        }

        /// <inheritdoc/>
        public static bool operator ==(DataItemBindingInfo left, DataItemBindingInfo right)
        {
            return left.Equals(right);
        }

        /// <inheritdoc/>
        public static bool operator !=(DataItemBindingInfo left, DataItemBindingInfo right)
        {
            return !left.Equals(right);
        }
    }
}
