using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.MultirateDiagram.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.DocumentModel.Rules;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.PanelCommon.SourceModel;
using Diagram = NationalInstruments.SourceModel.Diagram;
using DiagramText = NationalInstruments.SourceModel.DiagramText;
using Direction = NationalInstruments.SourceModel.Direction;
using Element = NationalInstruments.SourceModel.Element;
using Node = NationalInstruments.SourceModel.Node;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    /// <summary>
    /// Represents a Port
    /// </summary>
    [DisallowLiteralDocking]
    public abstract class PortBase : BaseNode, IPortBase, IDiagramParameter, IDataTypeReferenceOwner, IArrayModel, IControlModel
    {
        private const string TerminalId = "value";
        private const string NamePropertyName = "Name";
        private const string DirectionPropertyName = "Direction";
        private const string CallDirectionPropertyName = "CallDirection";
        private const string AdaptToWiredTypePropertyName = "AdaptToWiredType";
        private const bool AdaptToWiredTypeDefault = true;
        private const float NodeWidth = 40f;
        private const float NodeHeight = 15f;

        #region Static Serializer Instances
        private static readonly IElementPropertySerializer _portTokenCountPropertySerializer = new TokenCountPropertySerializer();
        #endregion

        #region Static Properties
        public static readonly string ThroughputInSamplesPerSecondPropertyName = LocalizationHelpers.NotLocalized("ThroughputInSamplesPerSecond");
        public static readonly PropertySymbol PortTokenCountPropertySymbol = ExposeStaticProperty<PortBase>(SharedPropertyNames.PortTokenCountPropertyName, obj => obj.PortTokenCount, (obj, value) => obj.PortTokenCount = (ITokenCount)value, _portTokenCountPropertySerializer, StaticTokenCount.Default);
        /// <summary>
        /// This default must agree with the constructor's terminal direction (output terminal means
        /// input port). Otherwise a freshly created port would not match the stored default.
        /// </summary>
        public static readonly PropertySymbol DirectionPropertySymbol = ExposeStaticProperty<PortBase>(DirectionPropertyName, obj => obj.Direction, (obj, value) => obj.Direction = (Direction)value, PropertySerializers.CreateEnumSerializer<Direction>(), Direction.Input);
        public static readonly PropertySymbol CallDirectionPropertySymbol = ExposeStaticProperty<PortBase>(CallDirectionPropertyName, obj => obj.CallDirection, (obj, value) => obj.CallDirection = (ParameterCallDirection)value, PropertySerializers.CreateEnumSerializer<ParameterCallDirection>(), default(ParameterCallDirection));
        public static readonly PropertySymbol DataTypePropertySymbol = ExposeStaticProperty<PortBase>(SharedPropertyNames.DataTypePropertyName, obj => obj.DataType,
            (obj, value) => obj.DataType = (ValriTor)value, PropertySerializers.DataTypeSerializer, PFTypes.Double);
        public static readonly PropertySymbol ThroughputInSamplesPerSecondPropertySymbol = ExposeStaticProperty<PortBase>(ThroughputInSamplesPerSecondPropertyName, obj => obj.ThroughputInSamplesPerSecond, (obj, value) => obj.ThroughputInSamplesPerSecond = (int)value, PropertySerializers.IntegerSerializer, 0);
        public static readonly PropertySymbol NamePropertySymbol = ExposeStaticProperty<PortBase>(NamePropertyName, obj => obj.Name, (obj, value) => obj.Name = (string)value, PropertySerializers.StringSerializer, null);
        public static readonly PropertySymbol AdaptToWiredTypePropertySymbol = ExposeStaticProperty<PortBase>(AdaptToWiredTypePropertyName, obj => obj.AdaptToWiredType, (obj, value) => obj.AdaptToWiredType = (bool)value, PropertySerializers.BooleanSerializer, AdaptToWiredTypeDefault);
        #endregion

        private string _name;
        private IDataInitialization _dataInitialization;

        #region Transacted Properties
        private readonly TransactedProperty<int> _throughputInSamplesPerSecond;
        private readonly TransactedProperty<ITokenCount> _portTokenCount;
        private readonly TransactedProperty<bool> _adaptToWiredType;
        #endregion

        #region Non-transacted Properties
        private ParameterCallDirection _callDirection;

        protected abstract string TypeName
        {
            get;
        }
        #endregion

        /// <summary>
        /// PortBase constructor
        /// </summary>
        protected PortBase()
        {
            _name = "Port";
            // The terminal starts as an output, so a new port reads as Direction.Input. This
            // matches the default registered on DirectionPropertySymbol.
            Terminal = new NodeTerminal(Direction.Output, PFTypes.Double, TerminalId);
            _throughputInSamplesPerSecond = new TransactedProperty<int>(this, ThroughputInSamplesPerSecondPropertyName, 0);
            _portTokenCount = new TransactedProperty<ITokenCount>(this, SharedPropertyNames.PortTokenCountPropertyName, StaticTokenCount.Default);
            _adaptToWiredType = new TransactedProperty<bool>(this, AdaptToWiredTypePropertyName, AdaptToWiredTypeDefault);
        }

        /// <summary>
        /// Determines whether the specified node is an input port.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns>
        ///   <c>true</c> if the specified node is an input port; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsInputPort(Connectable node)
        {
            PortBase portBase = node as PortBase;
            // A null or non-port node returns false.
            if (node is PortBase)
            {
                return portBase.Direction == Direction.Input;
            }

            return false;
        }

        public override void InitializeLabel(DiagramLabel label)
        {
            base.InitializeLabel(label);
            // The label is editable and starts from the port name.
            label.IsReadOnly = false;
            label.Text = Name;
        }

        /// <summary>
        /// Changes the direction and call direction of this port to be input.
        /// </summary>
        public void ChangeThisToInputPort()
        {
            // Both directions are set before the connector pane is updated, so the parameter is
            // re-added with its final direction.
            Direction = Direction.Input;
            CallDirection = ParameterCallDirection.Input;
            AdjustConnPanePosition();
        }

        /// <summary>
        /// Changes the direction and call direction of this port to be output.
        /// </summary>
        public void ChangeThisToOutputPort()
        {
            Direction = Direction.Output;
            CallDirection = ParameterCallDirection.Output;
            AdjustConnPanePosition();
        }

        private void AdjustConnPanePosition()
        {
            DspDiagramModel diagram = GetFirstAncestorOfType<DspDiagramModel>();
            if (diagram?.ConnectorPane != null)
            {
                // Removing and re-adding the parameter lets the connector pane place it again for
                // the new direction. Nothing happens when the port is not under a DspDiagramModel
                // or the diagram has no connector pane.
                diagram.ConnectorPane.RemoveParameter(this);
                diagram.ConnectorPane.AddParameter(this);
            }
        }

        #region Properties

        private Direction TerminalDirection
        {
            get
            {
                return Terminal.Direction;
            }
            set
            {
                Terminal.Direction = value;
                // A direction change moves the terminal between edges, so the label bounds and the
                // hotspot geometry are recomputed.
                LabelHelpers.SetLabelPosition(this, LabelPosition.ExactClipTotem);
                SetIconViewGeometry();
            }
        }

        /// <summary>
        /// Gets or sets the terminal.
        /// </summary>
        /// <value>
        /// The terminal.
        /// </value>
        public NodeTerminal Terminal { get; set; }

        /// <summary>
        /// Gets or sets the port token count.
        /// </summary>
        /// <value>The port token count.</value>
        public ITokenCount PortTokenCount
        {
            get
            {
                return _portTokenCount.Value;
            }
            set
            {
                // A null value is ignored. So is a count whose attributes equal the current one,
                // which keeps redundant undo entries out of the transaction.
                if (value != null && (_portTokenCount.Value == null || !value.AttributesAreEqual(_portTokenCount.Value)))
                {
                    _portTokenCount.Value = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the adaptive property state of the port.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [adapt to type] adapts the type of this control to the type of connected wire, when a wire is connected to it; otherwise, <c>false</c>.
        /// </value>
        public bool AdaptToWiredType
        {
            get
            {
                return _adaptToWiredType.Value;
            }
            set
            {
                _adaptToWiredType.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the data initialization model
        /// </summary>
        /// <value>The data initialization.</value>
        public IDataInitialization DataInitialization
        {
            get
            {
                return _dataInitialization;
            }
            set
            {
                _dataInitialization = value;
            }
        }

        public override IEnumerable<Element> Components
        {
            get
            {
                yield return Terminal;
                // _dataInitialization is assigned in Init, so this enumeration assumes Init has
                // already run.
                yield return _dataInitialization.AsElement;
            }
        }

        /// <summary>
        /// Adds the parsed component.
        /// </summary>
        /// <param name="component">The component.</param>
        protected override void AddParsedComponent(Element component)
        {
            // When loading, the parsed data initialization component replaces the one created in
            // Init.
            UpdateDataInitializationReference(component, ref _dataInitialization);
        }

        private void RefreshDataInitialization()
        {
            _dataInitialization.DataType = DataType;
            // The initialization is active only for input ports. Output ports keep their data
            // initialization but leave it inactive.
            _dataInitialization.Active = Direction == Direction.Input;
        }

        /// <summary>
        /// Initialize the element
        /// </summary>
        /// <param name="info">element creation info.</param>
        protected override void Init(IElementCreateInfo info)
        {
            if (info.ForParse)
            {
                // After parsing, the label may still point at another element. The fixup
                // reattaches it to this port once all elements exist.
                info.FixupRegistrar.RegisterParseCompleteFixup(this, (element, services) =>
                {
                    OnParseComplete(this);
                });
            }

            // The data initialization is created before base.Init runs, so it is in place by the
            // time the base initialization executes.
            _dataInitialization = CreateDataInitialization(info);

            base.Init(info);
        }

        private static void OnParseComplete(PortBase portBase)
        {
            if (portBase.Label != null && portBase.Label.AttachedTo != portBase)
            {
                portBase.Label.AttachedTo = portBase;
            }
        }

        protected virtual IDataInitialization CreateDataInitialization(IElementCreateInfo info)
        {
            return SourceModel.DataInitialization.Create(info);
        }

        protected override void SetIconViewGeometry()
        {
            Width = NodeWidth;
            Height = NodeHeight;
            // The hotspot sits on the right edge (x = 40) when the terminal is an output, that is,
            // for input ports. It sits on the left edge (x = 0) for output ports.
            Terminal.Hotspot = new SMPoint(Terminal.Direction == Direction.Output ? Width : 0, TerminalHotspots.LargeTerminalHotspotOffset);
        }

        /// <summary>
        /// Gets the item whose property is being examined.
        /// </summary>
        /// <value>The element.</value>
        public Element Element
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // Comment taken from PiplineDataNode.cs: Remove "\s that is not "\\" 
                string stringWithNotOneBackslash = Regex.Replace(value, @"\\([^\\])", @"$1");
                // Remove "\\" and replace it with "\"
                string stringWithSingleBackslash = stringWithNotOneBackslash.Replace(@"\\", @"\");
                string valueWithoutEscapeSequences = stringWithSingleBackslash.Trim();
                // Names that are empty or whitespace after unescaping and trimming are ignored. So
                // is a name equal to the current one. Neither records an undo step or raises a
                // change notification.
                if (string.IsNullOrWhiteSpace(valueWithoutEscapeSequences) || _name == valueWithoutEscapeSequences)
                {
                    return;
                }

                var oldName = _name;
                _name = valueWithoutEscapeSequences;

                // This is enlisted after the field is assigned. The undo action writes the field
                // directly, skipping the unescaping and the change notification.
                TransactionRecruiter.EnlistPropertyItem(this, NamePropertyName, oldName, _name,
                    (n, _) => _name = n, TransactionHints.Semantic);

                OnPropertyChanged(NamePropertyName);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating how the parameter's value is used.
        /// </summary>
        /// <value>
        /// The call usage.
        /// </value>
        public ParameterCallUsage CallUsage
        {
            get
            {
                return _callUsage;
            }

            set
            {
                // Unlike CallDirection, this enlists a transaction item even when the value is
                // unchanged.
                var oldCallUsage = _callUsage;
                _callUsage = value;
                TransactionRecruiter.EnlistPropertyItem(this, "CallUsage",
                    oldCallUsage, _callUsage, (c, _) => _callUsage = c, TransactionHints.Semantic);
            }
        }
        private ParameterCallUsage _callUsage = ParameterCallUsage.Write;

        /// <summary>
        /// Gets or sets the call direction of this port.
        /// </summary>
        /// <value>
        /// The direction of the call.
        /// </value>
        public ParameterCallDirection CallDirection
        {
            get
            {
                return _callDirection;
            }
            set
            {
                if (_callDirection != value)
                {
                    // The old value is enlisted before the field changes, and only when the value
                    // actually differs. No property-changed notification is raised.
                    TransactionRecruiter.EnlistPropertyItem(this, CallDirectionPropertyName, _callDirection, value,
                        (v, _) => _callDirection = v,
                        TransactionHints.Semantic);

                    _callDirection = value;
                }
            }
        }
        
        /// <summary>
        /// Gets the preferred direction based on the I/O direction of this port.
        /// </summary>
        /// <value>
        /// The direction of the call.
        /// </value>
        public ParameterCallDirection PreferredDirection
        {
            get
            {
                // This is derived from Direction alone and ignores the stored CallDirection.
                return Direction == Direction.Input ? ParameterCallDirection.Input : ParameterCallDirection.Output;
            }
        }

        /// <summary>
        /// Gets or sets the type of data used as the value of the terminal
        /// </summary>
        /// <value>
        /// The type of the data.
        /// </value>
        public ValriTor DataType
        {
            get
            {
                return Terminal.DataType;
            }

            set
            {
                // The terminal holds the authoritative type, and the data initialization copies it
                // through RefreshDataInitialization. Change the terminal first so the refresh
                // picks up the new value.
                if (value != DataType)
                {
                    // Need to copy old OwnedDataType for undo
                    ValriTor oldValue = DataType;

                    Terminal.DataType = value;
                    RefreshDataInitialization();
                    // The undo/redo action writes only the data initialization's type.
                    TransactionRecruiter.EnlistPropertyItem(this, SharedPropertyNames.DataTypePropertyName, oldValue, value, (type, reason) =>
                    {
                        _dataInitialization.DataType = type;
                    }, TransactionHints.Semantic);
                    OnPropertyChanged(SharedPropertyNames.DataTypePropertyName);
                }
                else if (value != _dataInitialization.DataType)
                {
                    // Fixup to compensate for existing problems in Terminal.DataType.
                    RefreshDataInitialization();
                }
            }
        }

        protected override IDocumentation CreateDocumentation()
        {
            return new DspNodeDocumentation(TypeName, Name);
        }

        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            return new DspNodeDocumentation(LocalizedStrings.PortBase_value_Name);
        }

        private static Direction InvertDirection(Direction direction)
        {
            switch (direction)
            {
                case Direction.Input:
                    return Direction.Output;
                case Direction.Output:
                    return Direction.Input;
                default:
                    // Directions other than Input and Output pass through unchanged.
                    return direction;
            }
        }

        /// <summary>
        /// Gets or sets the direction of this port.
        /// </summary>
        /// <value>
        /// The direction.
        /// </value>
        public Direction Direction
        {
            get
            {
                // The port's direction is the inverse of its terminal's direction. An input port
                // feeds data into the diagram, so its terminal is an output. Direction.Input maps
                // to a terminal Direction.Output and back.
                return InvertDirection(this.TerminalDirection);
            }
            set
            {
                // The terminal direction is stored inverted, and the data initialization is then
                // refreshed. Only input ports keep an active initialization.
                this.TerminalDirection = InvertDirection(value);
                RefreshDataInitialization();
            }
        }

        /// <summary>
        /// Gets or sets the data's throughput in samples per second
        /// </summary>
        /// <value>The data's throughput in samples per second</value>
        public int ThroughputInSamplesPerSecond
        {
            get
            {
                return _throughputInSamplesPerSecond.Value;
            }

            set
            {
                _throughputInSamplesPerSecond.Value = value;
            }
        }

        /// <summary>
        /// Gets whether this port is on the connector pane
        /// </summary>
        public bool IsOnConnectorPane
        {
            get
            {
                // The only time this should be called is between through addParameter and removeParameter
                return ConnectorPane != null && ConnectorPane.ConnectedTerminals.Any(t => t.Parameter.Name == Name);
            }
        }

        /// <summary>
        /// Gets the connector pane this node is on.
        /// </summary>
        private ConnectorPane ConnectorPane
        {
            get
            {
                // This is null when the definition is not an IDspDiagramModel, and
                // IsOnConnectorPane then returns false.
                return (Definition as IDspDiagramModel)?.ConnectorPane;
            }
        }

        #endregion

        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            DataType = dataType;
        }

        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return DataType;
        }
		
		#region ArrayModel

        object IArrayModel.ArrayData => null;

        /// <summary>
        /// Orientation
        /// </summary>
        SMOrientation IArrayModel.Orientation
        {
            get
            {
                return SMOrientation.Horizontal;
            }
            // This setter and the other IArrayModel setters discard their values. These properties
            // are fixed for ports.
            set { }
        }

        /// <summary>
        /// Visible rows
        /// </summary>
        int IArrayModel.VisibleRows
        {
            get
            {
                return 1;
            }
            set { }
        }

        /// <summary>
        /// Visible columns
        /// </summary>
        int IArrayModel.VisibleColumns
        {
            get
            {
                return 1;
            }
            set { }
        }

        /// <summary>
        /// References the first element.
        /// </summary>
        public Element ArrayElement
        {
            get
            {
                return null;
            }

            set { }
        }

        /// <summary>
        /// Returns the number of array dimensions represented by the control.
        /// Currently support only 1 dimension, DSP controls don't support
        /// full arrays at all.
        /// </summary>
        public int Dimensions
        {
            get
            {
                return 1;
            }
            set { }
        }

        /// <summary>
        /// Represents the array itself.
        /// </summary>
        public ValriTor RepresentationType
        {
            get
            {
                return DataType;
            }
            set
            {
                // Only fixed-size, rank-1 array types are accepted. Any other type is silently
                // ignored and leaves DataType unchanged.
                if (value.IsFixedSizeArray() && value.GetRank() == 1)
                {
                    DataType = value;
                    RefreshDataInitialization();
                    
                    // Runs after the type change so that the manual data matches the new array
                    // type.
                    DspDiagramHelpers.EnsureSufficientManualDataForArray(_dataInitialization);
                }
            }
        }

        /// <summary>
        /// Gets or sets the default element value, which is displayed by an array
        /// when elements are created.
        /// </summary>
        public object DefaultElementValue
        {
            get
            {
                return null;
            }

            set { }
        }

        #endregion

        #region IControlModel
        
        /// <summary>
        /// Instruct port whether to adapt to wired type or not
        /// </summary>
        /// <param name="adapt">If true, port will adapt to wired type</param>
        public void ShouldAdaptToType(bool adapt) { }
        #endregion 

        public double IndexEditorWidth { get; set; }

        public override QueryResult<T> QueryService<T>()
        {
            // HACK: We need to override queryServices here for transform frames, because we have PortBase deriving from
            // BaseNode. This happens because we want to use IDataInitialization. We need to refactor the relationship
            // between data access and a control / loop transform
            // i.e. the deriving control / transform frame port classes should have data access, not inherit from it.
            if (typeof(T) == typeof(ISearchable))
            {
                // If the base class supplies no searchable service, a default one is created so
                // that search-and-replace still reaches this port.
                ISearchable searchableService = base.QueryService<ISearchable>().FirstOrDefault();
                if (searchableService == null)
                {
                    searchableService = new DefaultSearchableService(this);
                }

                // add a custom replace function for loop transform frame
                searchableService.ReplaceFunction = replaceInfo =>
                {
                    if (Label != null)
                    {
                        var newLabelText = SearchableHelper.ReplaceTextInField(Label.Text, replaceInfo.OldText,
                            replaceInfo.NewText);
                        PortBaseNameRule.UpdatePortName(this, newLabelText);
                    }
                };

                return new QueryResult<T>(searchableService as T);
            }

            return base.QueryService<T>();
        }
        public static void ChangePortBaseToConstant(PortBase port)
        {
            // All steps share one transaction so the conversion commits, and can be undone, as a
            // single step.
            using (var transaction = port.TransactionManager.BeginTransaction("Change to Constant", default(TransactionPurpose)))
            {
                LiteralBuilder builder = LiteralBuilder.GetLiteralBuilder(port.Host);
                CreateLiteralContext context = new CreateLiteralContext(port.DataType);

                Literal literal = (NationalInstruments.MocCommon.SourceModel.Literal)builder.CreateLiteral(context);
                // The literal is reparented into the port's diagram before it is positioned and
                // rewired in place of the port.
                literal.ReparentUnder(port.Diagram);
                CopyLabelPositionAndSwapTerminalAndDelete(port, literal);

                transaction.Commit();
            }
        }

        protected static void CopyLabelPositionAndSwapTerminalAndDelete(Node node, Node otherNode)
        {
            LabelPosition labelPosition = LabelHelpers.GetLabelPosition(node);
            // Without a label there is no position to copy, so ExactClipTotem is used for both
            // nodes.
            if (node.Label == null)
            {
                labelPosition = LabelPosition.ExactClipTotem;
            }

            otherNode.Top = node.Top;
            // This right-aligns the new node with the old one. For example, a port at Left 100
            // with width 40 ends at 140, so a literal 25 wide gets Left 115.
            otherNode.Left = node.Bounds.Right - otherNode.Width;
            LabelHelpers.SetLabelPosition(node, labelPosition);
            LabelHelpers.SetLabelPosition(otherNode, labelPosition);
            LabelHelpers.SetLabelVisible(otherNode, node.Label?.Visible ?? false);
            // This assumes otherNode already has a label. Text falls back to an empty string when
            // the source has none.
            otherNode.Label.Text = node.Label?.Text ?? string.Empty;

            // Only the first output terminal of each node is swapped, and only when both have one.
            // This happens before Delete, so the wires move to the new node instead of being
            // removed with the old one.
            if (node.OutputTerminals.Any() && otherNode.OutputTerminals.Any())
            {
                WireableTerminal.SwapConnectedTerminals((WireableTerminal)node.OutputTerminals.First(), (WireableTerminal)otherNode.OutputTerminals.First());
            }
            node.Delete();
        }

        #region ParameterSerializer
        private class TokenCountPropertySerializer : BaseMultirateDiagramPropertySerializer
        {
            private static SerializeFunction<ITokenCount> TokenCountSerializer()
            {
                // A parameterized count is written as an empty string, and the deserializer reads
                // an empty string back as StaticTokenCount.Default. A fixed count of 4 is written
                // as "4".
                return tokenCount => tokenCount.IsParameterized ? string.Empty : tokenCount.SingleValue.ToString(CultureInfo.InvariantCulture);
            }

            private static TryDeserializeFunction<ITokenCount> TokenCountDeserializer()
            {
                return (string representation, out ITokenCount value) =>
                {
                    // This always reports success. A non-numeric, negative or out-of-range value
                    // (above 4294967295) makes Convert.ToUInt32 throw instead of returning false.
                    value = string.IsNullOrEmpty(representation) ? StaticTokenCount.Default : StaticTokenCount.Create(Convert.ToUInt32(representation, CultureInfo.InvariantCulture));
                    return true;
                };
            }

            public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
            {
                try
                {
                    generator.WriteValue(TokenCountSerializer()((ITokenCount)value));
                }
                catch (InvalidCastException)
                {
                    // A value that is not an ITokenCount writes nothing and only raises a logged
                    // assertion.
                    Log.Assert(3988498340u, false, "InvalidCastException caught");
                }
            }

            public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
            {
                ITokenCount newValue;
                if (TokenCountDeserializer()(parser.PropertyValue, out newValue))
                {
                    value = newValue;
                    return true;
                }
                value = null;
                return false;
            }

            public override bool TryDeepCopy(SerializablePropertySymbol symbol, Element owner, out object copiedValue)
            {
                // This returns the owner's current token count object; no new instance is made
                // here.
                copiedValue = (ITokenCount)owner.GetPropertyValue((PropertySymbol)symbol);
                return true;
            }

            public override bool AreEqual(object sourceValue, object targetValue)
            {
                // Equality compares attributes, matching the check in the PortTokenCount setter.
                return ((ITokenCount)sourceValue).AttributesAreEqual((ITokenCount)targetValue);
            }
        }
        #endregion
    }
}
