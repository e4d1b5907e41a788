namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.Design;
    using NationalInstruments.Dfir;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.PanelCommon.SourceModel;
    using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;
    using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
    using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
    using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
    using NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel;
    using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
    using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
    using NationalInstruments.Restricted.MultirateDiagram.Resources;
    using NationalInstruments.Restricted.MultirateDiagram.UserMessages;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using Constant = NationalInstruments.Dfir.Constant;
    using Diagram = NationalInstruments.Dfir.Diagram;
    using Direction = NationalInstruments.SourceModel.Direction;
    using Node = NationalInstruments.Dfir.Node;
    using Terminal = NationalInstruments.SourceModel.Terminal;

    /// <summary>
    /// Data sent by the actor to downstream actors can be specified manually.
    /// </summary>
    public class StreamConstant : BaseNode, IDspNodeDfirGenerator, IDataTypeReferenceOwner, IMultipleRateNode, INumericProfileNode, IArrayModel, IControlModel
    {
        /// <summary>
        /// The value terminal id.
        /// </summary>
        private const string ValueTerminalId = @"value";

        /// <summary>
        /// The array kind.
        /// </summary>
        private const string ArrayKind = "Array";

        /// <summary>
        /// The boolean kind.
        /// </summary>
        private const string BooleanKind = "Boolean";

        /// <summary>
        /// The name of the StreamConstant SRXML element.
        /// </summary>
        public const string ElementName = @"StreamConstant";

        /// <summary>
        /// Data Initialization.
        /// </summary>
        private IDataInitialization _dataInitialization;

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamConstant"/> class.
        /// </summary>
        public StreamConstant()
        {
            Bounds = new SMRect(0, 0, 15, 15);

            // DataType reads ValueTerminal, so the data initialization cannot take its type here.
            // Init does that once the terminal exists.
            DataInitialization = NationalInstruments.Restricted.MultirateDiagram.SourceModel.DataInitialization.Create(ElementCreateInfo.ForNew);

            // Starts as Int16, matching the default that DataTypePropertySymbol reports.
            ValueTerminal = new NodeTerminal(Direction.Output, DefaultDataType, ValueTerminalId);
        }

        /// <summary>
        /// Gets the value terminal.
        /// </summary>
        public NodeTerminal ValueTerminal { get; private set; }

        /// <summary>
        /// Gets or sets the data type.
        /// </summary>
        public ValriTor DataType
        {
            get
            {
                return ValueTerminal.DataType;
            }

            set
            {
                if (value != DataType)
                {
                    // Captured before the terminal changes, because DataType reads the terminal
                    // and would return the new type afterwards.
                    ValriTor oldValue = DataType;
                    ValueTerminal.DataType = value;
                    // Assigned from DataType, which now equals value, so the data initialization
                    // follows the new type.
                    _dataInitialization.DataType = DataType;

                    // This has to be a TransactionItem rather than a PropertyChanged in order to avoid
                    // an infinite recursion in the TransactionMerger. The data type of the contained value terminal
                    // does not get reflected until after the transaction finalizes and merges. By comparing to this
                    // property value rather than the terminal's property, we can perform this change immediately.
                    TransactionRecruiter.EnlistPropertyItem(this, SharedPropertyNames.DataTypePropertyName, oldValue, value, (type, reason) => _dataInitialization.DataType = type, TransactionHints.Semantic);
                    // Also raised right away, so listeners see the new type without waiting for
                    // the transaction to merge.
                    OnPropertyChanged(SharedPropertyNames.DataTypePropertyName);
                }
                else if (value != _dataInitialization.DataType)
                {
                    // If the data type matches, but this element's data type is still not matching then we
                    // want to set this node's DataType to sync up the Data Initialization.
                    _dataInitialization.DataType = DataType;
                }
            }
        }

        /// <summary>
        /// Gets the default data type.
        /// </summary>
        /// <value>
        /// The value returned by <see cref="PFTypes.Int16"/>.
        /// </value>
        public static ValriTor DefaultDataType
        {
            get
            {
                return PFTypes.Int16;
            }
        }

        /// <summary>
        /// Gets or sets the data value.
        /// </summary>
        public string ManualData
        {
            get
            {
                return _dataInitialization.Data;
            }

            set
            {
                // Nothing is validated here. Null, empty or misshaped data is only reported when
                // CreateDfir runs.
                _dataInitialization.Data = value;
                TransactionRecruiter.EnlistPropertyChanged(this, SharedPropertyNames.DataPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets the data for this element.
        /// </summary>
        public IDataInitialization DataInitialization
        {
            get
            {
                return _dataInitialization;
            }

            set
            {
                // Only the reference is replaced, and its DataType is not synced here. Init and
                // the DataType setter are where the two types are brought in line.
                _dataInitialization = value;
            }
        }

        /// <summary>
        /// Gets the kind of this element as it is found in help. This is a kind name followed by '/' and then the name of this kind of element.
        /// </summary>
        public override string SpecificKind
        {
            get
            {
                // For example, a Boolean array gives "BooleanArrayStreamConstant" and an Int16
                // scalar gives just "StreamConstant".
                string booleanKind = ValueTerminal.DataType.GetElementTypeIfArrayUsingEphemeral().IsBoolean() ? BooleanKind : string.Empty;
                string arrayKind = ValueTerminal.DataType.IsArray() ? ArrayKind : string.Empty;
                string helpId = booleanKind + arrayKind + ElementName;

                return ConstructHelpIdWithHelpKind(this, helpId);
            }
        }

        /// <summary>
        /// Gets all the children of this node.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                // The data initialization is a child, so it is saved with the node and handed back
                // through AddParsedComponent when loading.
                yield return ValueTerminal;
                yield return _dataInitialization.AsElement;
            }
        }

        /// <summary>
        /// Gets the index editor width.
        /// </summary>
        /// <value>The index editor width.</value>
        public double IndexEditorWidth { get; set; }

        /// <summary>
        /// Determines whether this instance is an array constant or a fixed size array constant.
        /// </summary>
        public bool IsConstant
        {
            get
            {
                // Always false, independent of IsCompiledAsConstant.
                return false;
            }
        }

        /// <summary>
        /// Gets the array element view model data.
        /// </summary>
        /// <value>The array element view model data.</value>
        object IArrayModel.ArrayData
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the array element view model orientation.
        /// </summary>
        /// <value>The array element view model orientation.</value>
        SMOrientation IArrayModel.Orientation
        {
            get { return default(SMOrientation); }
            set { }
        }

        /// <summary>
        /// Gets or sets the visible rows for the Array Element.
        /// </summary>
        /// <value>The visible rows.</value>
        int IArrayModel.VisibleRows
        {
            // The setters ignore the value, so the array view always gets one row, one column and
            // one dimension.
            get { return 1; }
            set { }
        }

        /// <summary>
        /// Gets or sets the visible columns for the Array Element.
        /// </summary>
        /// <value>The visible columns.</value>
        int IArrayModel.VisibleColumns
        {
            get { return 1; }
            set { }
        }

        /// <summary>
        /// Gets the array element view model element.
        /// </summary>
        /// <value>The array element view model element.</value>
        public Element ArrayElement
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Gets the array element view model rank.
        /// </summary>
        /// <value>The array element view model rank.</value>
        public int Dimensions
        {
            get { return 1; }
            set { }
        }

        /// <summary>
        /// Gets or sets the element's representation <see cref="ValriTor"/>.
        /// </summary>
        public ValriTor RepresentationType
        {
            get
            {
                return DataType;
            }

            set
            {
                // Only one-dimensional fixed-size arrays are accepted. Any other type, including a
                // scalar, is ignored without notice.
                if (value.IsFixedSizeArray() && value.GetRank() == 1)
                {
                    // DataType is set first so the data initialization already has the new fixed
                    // size when the manual data is resized.
                    DataType = value;

                    // Even though we aren't allowing the size to be set directly, we still may need to resize
                    // the manual data.
                    DspDiagramHelpers.EnsureSufficientManualDataForArray(_dataInitialization);
                }
            }
        }

        /// <summary>
        /// Gets or sets the array element view model initial value.
        /// </summary>
        /// <value>The array element view model initial value.</value>
        public object DefaultElementValue
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// The data type property symbol.
        /// </summary>
        public static readonly PropertySymbol DataTypePropertySymbol = ExposeStaticProperty<StreamConstant>(SharedPropertyNames.DataTypePropertyName, obj => obj.DataType, (obj, value) => obj.DataType = (ValriTor)value, PropertySerializers.DataTypeSerializer, DefaultDataType);

        /// <summary>
        /// Creates a new instance, to be called by the Parser.
        /// </summary>
        /// <param name="elementCreateInfo">All info for creating the class. Note: For new elements, pass <see cref="ElementCreateInfo.ForNew"/>.</param>
        /// <returns>A new instance of the <see cref="StreamConstant"/> class.</returns>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.Restricted.MultirateDiagram.Constants.DspDiagramDocument.Namespace)]
        public static StreamConstant Create(IElementCreateInfo elementCreateInfo)
        {
            var result = new StreamConstant();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Initializes itself with the supplied information.
        /// </summary>
        /// <param name="info">All the info for initializing the class.</param>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            // Runs after base.Init so the data initialization takes the terminal's type, which the
            // constructor could not do.
            _dataInitialization.DataType = DataType;

            if (info.ForParse)
            {
                // This will get called during the parse and we are using it to make sure that node
                // has all the necessary children in case when data parse fails and we generate a
                // new one.
                info.FixupRegistrar.RegisterPostParseFixup(this, (element, services) => EnsureView(EnsureViewHints.EnsureHotSpots | EnsureViewHints.EnsureSubChildren));
            }
        }

        /// <summary>
        /// Adds a parsed component to this node.
        /// </summary>
        /// <param name="component">The parsed component.</param>
        protected override void AddParsedComponent(Element component)
        {
            // A parsed data initialization replaces the one created in the constructor.
            UpdateDataInitializationReference(component, ref _dataInitialization);
        }

        /// <summary>
        /// Gets the element name.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, NationalInstruments.Restricted.MultirateDiagram.Constants.DspDiagramDocument.Namespace);
            }
        }

        /// <summary>
        /// Creates the documentation.
        /// </summary>
        /// <returns>
        /// created documentation.
        /// </returns>
        protected override IDocumentation CreateDocumentation()
        {
            string name;
            // There are four names: Boolean array, other array, Boolean scalar and other scalar.
            if (this.DataType.IsArray())
            {
                name = DataType.GetElementTypeIfArrayUsingEphemeral().IsBoolean() ? LocalizedStrings.StreamConstant_BooleanArray_Name : LocalizedStrings.StreamConstant_Array_Name;
            }
            else
            {
                name = DataType.IsBoolean() ? LocalizedStrings.StreamConstant_Boolean_Name : LocalizedStrings.StreamConstant_Name;
            }

            return new DspNodeDocumentation(name);
        }

        /// <summary>
        /// Initializes labels associated with certain Editor APIs like show frame label.
        /// </summary>
        /// <param name="label">Element of <see cref="DiagramLabel"/> type.</param>
        public override void InitializeLabel(DiagramLabel label)
        {
            base.InitializeLabel(label);
            label.IsReadOnly = false;
        }

        /// <summary>
        /// Creates view model for the terminal.
        /// </summary>
        /// <param name="terminal">Terminal for which view model is needed.</param>
        /// <returns>View model for the terminal.</returns>
        public ElementViewModel CreateViewModelForTerminal(Terminal terminal)
        {
            // The terminal argument is not used, and every terminal gets a view model for this
            // node.
            return new StreamConstantViewModel(this);
        }

        /// <summary>
        /// Ensures that the terminal is persisted correctly by setting up bounds.
        /// </summary>
        /// <param name="hints">Termial is hotspot aware if EnsureHotSpots is on.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasBoundsHint())
            {
                // Placed at x = Width so the hotspot stays on the right edge after a resize.
                // Without a bounds hint it is left as it is.
                ValueTerminal.Hotspot = new SMPoint(Width, TerminalHotspots.LargeTerminalHotspotOffset);
            }
        }

        /// <summary>
        /// Creates a DFIR node for source actor.
        /// </summary>
        /// <param name="owningDiagram">The diagram in which the node is going to be created.</param>
        /// <returns>Reference to the created node.</returns>
        public Node CreateDfir(Diagram owningDiagram)
        {
            string data = _dataInitialization.FormattedData;
            Node currentNode;
            // Each failure branch still builds a default-valued constant of DataType. That gives
            // the error message a node to sit on and lets the attributes below still be set. Null
            // is checked first so IsEmpty is never called on null.
            if (data == null)
            {
                currentNode = Constant.Create(owningDiagram, DataType.CreateDefaultValue(), DataType);
                currentNode.SetDfirMessage(new DfirMessage(MessageSeverity.CriticalError, DspDiagramMessages.DfirGeneratorTransformCategory, DspDiagramErrorMessage.InvalidData));
            }
            else if (data.IsEmpty())
            {
                currentNode = Constant.Create(owningDiagram, DataType.CreateDefaultValue(), DataType);
                currentNode.SetDfirMessage(new DfirMessage(MessageSeverity.CriticalError, DspDiagramMessages.DfirGeneratorTransformCategory, DspDiagramErrorMessage.EmptySourceData));
            }
            else if (_dataInitialization.DataType.IsArray() && _dataInitialization.NumberOfElements % (long)_dataInitialization.DataType.GetOneDimFixedSize() != 0)
            {
                currentNode = Constant.Create(owningDiagram, DataType.CreateDefaultValue(), DataType);
                DspDiagramHelpers.CreateArrayInitializationValuesNotSizeMultipleMessage(currentNode, _dataInitialization);
            }
            else
            {
                // ValueTerminal is the only output, so this is its type.
                ValriTor outputType = OutputTerminals.First().DataType;
                var initializationValues = new ParsedDataValues(_dataInitialization);
                // Exactly one token compiles to a plain DFIR constant, and any other count becomes
                // a StreamConstantNode.
                if (IsCompiledAsConstant())
                {
                    currentNode = Constant.Create(owningDiagram, initializationValues.DataForDfirConstant(outputType), outputType);
                }
                else
                {
                    currentNode = StreamConstantNode.Create(
                        owningDiagram,
                        initializationValues,
                        outputType);
                }
            }

            // Consumed and produced counts are both NumberOfTokens, on the failure branches too.
            currentNode.InitializeActorAttributes(this, _dataInitialization.NumberOfTokens, _dataInitialization.NumberOfTokens);

            return currentNode;
        }

        /// <summary>
        /// Returns whether the node will be compiled as constant in DFIR.
        /// </summary>
        public bool IsCompiledAsConstant()
        {
            // A null data initialization yields null, which is not 1, so the result is false.
            return _dataInitialization?.NumberOfTokens == 1;
        }

        /// <summary>
        /// Called by the implementer after the <see cref="DataInitialization.FormattedData" />
        /// has changed to allow the model update procedures.
        /// </summary>
        public void OnDataDependencyChanged()
        {
            // Both the child element and this node are enlisted, so listeners on either one see
            // the data change.
            var dataInitialization = _dataInitialization.AsElement;
            TransactionRecruiter.EnlistPropertyChanged(dataInitialization, SharedPropertyNames.DataPropertyName);

            TransactionRecruiter.EnlistPropertyChanged(this, SharedPropertyNames.DataPropertyName);
        }

        /// <summary>
        /// Sets the owned data type.
        /// </summary>
        /// <param name="dataType">Type of the data.</param>
        /// <param name="symbol">The symbol.</param>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            this.DataType = dataType;
        }

        /// <summary>
        /// Gets the owned data type.
        /// </summary>
        /// <param name="symbol">The symbol.</param>
        /// <returns>Returns the owned data type.</returns>
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return this.DataType;
        }

        /// <summary>
        /// Returns the token count of the referenced terminal with this data initializer connected to it.
        /// </summary>
        /// <param name="nodeTerminal">Terminal of the node this data initializer is connected to.</param>
        /// <returns>The token count of the referenced terminal.</returns>
        public uint TokenCountForTerminal(NodeTerminal nodeTerminal)
        {
            // Null or empty data means zero tokens.
            if (string.IsNullOrEmpty(_dataInitialization.FormattedData))
            {
                return 0;
            }

            var type = this.DataType;
            // Scalars count one token per element. A fixed-size array of 4 with 12 elements gives
            // 12 / 4 = 3, and integer division truncates, so 10 elements give 2. The terminal
            // argument is not consulted.
            long divisor = type.IsFixedSizeArray() ? type.GetOneDimFixedSize() : 1;

            return (uint)(_dataInitialization.NumberOfElements / divisor);
        }

        /// <summary>
        /// Sets whether the constant adapts to its type.
        /// </summary>
        public void ShouldAdaptToType(bool adapt)
        {
        }
    }
}
