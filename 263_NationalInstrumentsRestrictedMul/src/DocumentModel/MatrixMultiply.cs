namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.DocumentModel
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Linq;
    using NationalInstruments.DataTypes;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.Fpga.CommonModel;
    using NationalInstruments.Fpga.Dfir;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
    using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
    using NationalInstruments.Restricted.MultirateDiagram.DocumentModel;
    using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
    using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
    using NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.Dfir;
    using NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.Interfaces;

    /// <summary>
    /// Model an instance of the Matrix Multiply.
    /// </summary>
    public class MatrixMultiply : ConfigurableTerminalNode, IMatrixMultiplyConfig, IDspNodeDfirGenerator, IMultipleRateNode
    {
        #region string constants

        /// <summary>
        /// TXD element name.
        /// </summary>
        private const string c_elementName = "MatrixMultiply";

        /// <summary>
        /// TXD element namespace.
        /// </summary>
        private const string c_elementNamespace = "http://www.ni.com/LabVIEW.DspDiagram.Nodes.LinearAlgebra";

        /// <summary>
        /// Terminal ID for input A.
        /// </summary>
        private const string c_inputATerminalId = "a";

        /// <summary>
        /// Terminal ID for input B.
        /// </summary>
        private const string c_inputBTerminalId = "b";

        /// <summary>
        /// Terminal ID for output C.
        /// </summary>
        private const string c_outputCTerminalId = "c";

        /// <summary>
        /// Terminal ID for operation overflow.
        /// </summary>
        private const string c_operationOverflowOutputTerminalId = "operation overflow";

        /// <summary>
        /// XML Property name for M.
        /// </summary>
        private const string c_mPropertyName = "M";

        /// <summary>
        /// XML Property name for L.
        /// </summary>
        private const string c_lPropertyName = "L";

        /// <summary>
        /// XML Property name for N.
        /// </summary>
        private const string c_nPropertyName = "N";

        /// <summary>
        /// XML Property name for ConjugateA.
        /// </summary>
        private const string c_conjugateAPropertyName = "ConjugateA";

        /// <summary>
        /// XML Property name for ConjugateB.
        /// </summary>
        private const string c_conjugateBPropertyName = "ConjugateB";

        /// <summary>
        /// XML Property name for InputPatternA.
        /// </summary>
        private const string c_inputPatternAPropertyName = "InputPatternA";

        /// <summary>
        /// XML Property name for InputPatternB.
        /// </summary>
        private const string c_inputPatternBPropertyName = "InputPatternB";

        /// <summary>
        /// XML Property name for InitiationInterval.
        /// </summary>
        private const string c_initiationIntervalPropertyName = "InitiationInterval";

        /// <summary>
        /// XML Property name for OutputPatternC.
        /// </summary>
        private const string c_outputPatternCPropertyName = "OutputPatternC";

        /// <summary>
        /// XML Property name for PipelineStages.
        /// </summary>
        private const string c_pipelineStagesPropertyName = "PipelineStages";

        /// <summary>
        /// XML Property name for OldMaxPipeline; only used for transacting.
        /// </summary>
        private const string c_oldMaxPipelinePropertyName = "OldMaxPileline";

        #endregion

        #region Default Values

        /// <summary>
        /// Number of rows for A.
        /// </summary>
        private const uint c_mDefault = 2;

        /// <summary>
        /// Number of columns for A.
        /// </summary>
        private const uint c_lDefault = 2;

        /// <summary>
        /// Number of columns for B.
        /// </summary>
        private const uint c_nDefault = 2;

        /// <summary>
        /// Conjugate on A.
        /// </summary>
        private const bool c_conjugateADefault = false;

        /// <summary>
        /// Conjugate on B.
        /// </summary>
        private const bool c_conjugateBDefault = false;

        /// <summary>
        /// Input pattern of A.
        /// </summary>
        private const uint c_inputPatternADefault = 0;

        /// <summary>
        /// Input pattern of B.
        /// </summary>
        private const uint c_inputPatternBDefault = 0;

        /// <summary>
        /// Initiation interval.
        /// </summary>
        private const uint c_initiationIntervalDefault = 4;

        /// <summary>
        /// Output pattern of C.
        /// </summary>
        private const uint c_outputPatternCDefault = 0;

        /// <summary>
        /// Number of pipeline stages.
        /// </summary>
        private const uint c_pipelineStagesDefault = 1;

        /// <summary>
        /// Old max number of pipeline stages.
        /// </summary>
        private const uint c_oldMaxPipelineStagesDefault = 1;
        #endregion

        #region Hotspots

        /// <summary>
        /// Terminal A hotspot.
        /// </summary>
        private static readonly NationalInstruments.Core.SMPoint _inputATerminalHotspot = NationalInstruments.SourceModel.TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Medium, 0, 0, 5);

        /// <summary>
        /// Terminal B hotspot.
        /// </summary>
        private static readonly NationalInstruments.Core.SMPoint _inputBTerminalHotspot = NationalInstruments.SourceModel.TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Medium, 2, 0, 5);

        /// <summary>
        /// Terminal C hotspot.
        /// </summary>
        private static readonly NationalInstruments.Core.SMPoint _outputCTerminalHotspot = NationalInstruments.SourceModel.TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Medium, 40, 0, 0, 5);

        /// <summary>
        /// Terminal operation overflow hotspot.
        /// </summary>
        private static readonly NationalInstruments.Core.SMPoint _outputOperationOverflowTerminalHotspot = NationalInstruments.SourceModel.TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Medium, 40, 2, 0, 5);
        #endregion

        #region Node Geometry Constants

        /// <summary>
        /// Node width, in pixels.
        /// </summary>
        private const float c_nodeWidth = 40.0f;

        /// <summary>
        /// Node height, in pixels.
        /// </summary>
        private const float c_nodeHeight = 40.0f;
        #endregion

        #region Fields

        /// <summary>
        /// Output C terminal.
        /// </summary>
        private ConfigurableTerminal _outputCTerminal;

        /// <summary>
        /// Transacted property for number of rows for A.
        /// </summary>
        private readonly TransactedProperty<uint> _m;

        /// <summary>
        /// Transacted property for number of columns for A.
        /// </summary>
        private readonly TransactedProperty<uint> _l;

        /// <summary>
        /// Transacted property for number of columns for B.
        /// </summary>
        private readonly TransactedProperty<uint> _n;

        /// <summary>
        /// Transacted property for conjugate for A.
        /// </summary>
        private readonly TransactedProperty<bool> _conjugateA;

        /// <summary>
        /// Transacted property for conjugate for B.
        /// </summary>
        private readonly TransactedProperty<bool> _conjugateB;

        /// <summary>
        /// Transacted property for input pattern of A.
        /// </summary>
        private readonly TransactedProperty<uint> _inputPatternA;

        /// <summary>
        /// Transacted property for input pattern of B.
        /// </summary>
        private readonly TransactedProperty<uint> _inputPatternB;

        /// <summary>
        /// Transacted property for initiation interval of the node.
        /// </summary>
        private readonly TransactedProperty<uint> _initiationInterval;

        /// <summary>
        /// Transacted property for the output pattern of C.
        /// </summary>
        private readonly TransactedProperty<uint> _outputPatternC;

        /// <summary>
        /// Transacted property for the pipeline stages.
        /// </summary>
        private readonly TransactedProperty<uint> _pipelineStages;

        /// <summary>
        /// Transacted property for the old maximum number of pipeline stages.
        /// </summary>
        private readonly TransactedProperty<uint> _oldMaxPileLine;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MatrixMultiply" /> class.
        /// </summary>
        protected MatrixMultiply()
        {
            InputATerminal = new NodeTerminal(Direction.Input, MatrixMultiplyNode.DefaultInputType, c_inputATerminalId);
            InputBTerminal = new NodeTerminal(Direction.Input, MatrixMultiplyNode.DefaultInputType, c_inputBTerminalId);
            _outputCTerminal = new ConfigurableTerminal(Direction.Output, MatrixMultiplyNode.DefaultOutputType, c_outputCTerminalId);
            OutputOperationOverflowTerminal = new NodeTerminal(Direction.Output, PFTypes.Boolean, c_operationOverflowOutputTerminalId);
            // The property names double as the persisted XML property names in the constants
            // above, so they must stay stable for saved documents to keep their values.
            _m = new TransactedProperty<uint>(this, c_mPropertyName, c_mDefault);
            _l = new TransactedProperty<uint>(this, c_lPropertyName, c_lDefault);
            _n = new TransactedProperty<uint>(this, c_nPropertyName, c_nDefault);
            _conjugateA = new TransactedProperty<bool>(this, c_conjugateAPropertyName, c_conjugateADefault);
            _conjugateB = new TransactedProperty<bool>(this, c_conjugateBPropertyName, c_conjugateBDefault);
            _inputPatternA = new TransactedProperty<uint>(this, c_inputPatternAPropertyName, c_inputPatternADefault);
            _inputPatternB = new TransactedProperty<uint>(this, c_inputPatternBPropertyName, c_inputPatternBDefault);
            _initiationInterval = new TransactedProperty<uint>(this, c_initiationIntervalPropertyName, c_initiationIntervalDefault);
            _outputPatternC = new TransactedProperty<uint>(this, c_outputPatternCPropertyName, c_outputPatternCDefault);
            _pipelineStages = new TransactedProperty<uint>(this, c_pipelineStagesPropertyName, c_pipelineStagesDefault);
            _oldMaxPileLine = new TransactedProperty<uint>(this, c_oldMaxPipelinePropertyName, c_oldMaxPipelineStagesDefault);
        }
        #endregion

        #region RelationshipSourceElement

        /// <inheritdoc />
        public override IEnumerable<Element> Components
        {
            get
            {
                yield return InputATerminal;
                yield return InputBTerminal;
                yield return OutputCTerminal;
                yield return OutputOperationOverflowTerminal;
            }
        }
        #endregion

        /// <summary>
        /// Called by RelationshipSink.Initialize after a model element has been
        /// created and its persisted data has been parsed.
        /// </summary>
        /// <param name="component">
        /// Non-null element.
        /// </param>
        protected override void AddParsedComponent(Element component)
        {
            // The parsed C terminal replaces the one made in the constructor. This is why
            // _outputCTerminal is passed by ref and is not readonly. No other terminal is updated
            // here.
            UpdateConfigurableTerminalReference(component, ref _outputCTerminal);
        }
        
        /// <summary>
        /// Gets a MatrixMultiply instance from an <see cref="IElementCreateInfo"/>.
        /// <para>Note: Should not be called directly: required by XmlParserFactoryMethod attribute.</para>
        /// </summary>
        /// <param name="elementCreateInfo">IElementCreateInfo describing the parsed element.</param>
        /// <returns>A MatrixMultiply instance.</returns>
        [XmlParserFactoryMethod(c_elementName, c_elementNamespace)]
        public static Element Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new MatrixMultiply();
            element.Init(elementCreateInfo);
            return element;
        }

        #region ModelElement Overrides

        /// <summary>
        /// Gets an element's XML Element Name.
        /// Overridden by derived types who have an XML
        /// Element Name.
        /// </summary>
        public override XName XmlElementName
        {
            // This must match the name and namespace on the XmlParserFactoryMethod attribute of
            // Create, so that saved elements are parsed back into this class.
            get { return XName.Get(c_elementName, c_elementNamespace); }
        }

        /// <inheritdoc />
        public override string DomainName => "NI.LabVIEW.DspDiagram";
        #endregion

        #region ListViewElement Overrides

        /// <inheritdoc />
        protected override void SetIconViewGeometry()
        {
            // The output hotspots are built with 40, the same value as c_nodeWidth. Changing the
            // node width means revisiting them.
            Width = c_nodeWidth;
            Height = c_nodeHeight;

            // initialize terminal hotspots
            InputATerminal.Hotspot = _inputATerminalHotspot;
            InputBTerminal.Hotspot = _inputBTerminalHotspot;
            OutputCTerminal.Hotspot = _outputCTerminalHotspot;
            OutputOperationOverflowTerminal.Hotspot = _outputOperationOverflowTerminalHotspot;
        }

        /// <inheritdoc />
        protected override void SetListViewGeometry()
        {
            NationalInstruments.Fpga.SourceModel.LinearAlgebraUtilities.ArrangeListViewLinearAlgebra(this);
        }
        #endregion

        #region ConfigurableTerminalNode Overrides

        /// <inheritdoc />
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(NationalInstruments.SourceModel.ConfigurableTerminal terminal)
        {
            // Only output terminals with a numeric element type are configurable, with
            // capabilities derived from FullElementType. Every other terminal gets None.
            if (terminal.Direction == Direction.Output && LinearAlgebraUtilities.GetElementType(terminal.DataType).IsNumeric())
            {
                return DspdLinearAlgebraUtilities.GetLinearAlgebraNodeConfigurableTerminalCapabilities(FullElementType);
            }

            return ConfigurableTerminalCapabilities.None;
        }

        /// <inheritdoc />
        public ValriTor FullElementType
        {
            get
            {
                // This falls back to the default output type while either input terminal is unset.
                if (InputATerminal == null || InputBTerminal == null)
                {
                    return MatrixMultiplyNode.DefaultOutputType;
                }

                // L is the number of products summed into each element of C. It therefore enters
                // the full type alongside both element types and the conjugation flags.
                return DspdLinearAlgebraUtilities.GetDotProductFullType(
                    LinearAlgebraUtilities.GetElementType(InputATerminal.DataType),
                    LinearAlgebraUtilities.GetElementType(InputBTerminal.DataType),
                    ConjugateA,
                    ConjugateB,
                    L);
            }
        }

        /// <inheritdoc />
        public override IEnumerable<Terminal> RelatedInputTerminals(IConfigurableTerminal terminal)
        {
            // Both inputs are related to any terminal asked about, because the output full type is
            // derived from both input element types.
            yield return InputATerminal;
            yield return InputBTerminal;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets number of rows in matrix A.
        /// </summary>
        public uint M
        {
            get
            {
                return _m.Value;
            }

            set
            {
                // limit value to max matrix size
                _m.Value = (value > MaxMatrixSize) ? MaxMatrixSize : value;
            }
        }

        /// <summary>
        /// Gets or sets number of columns in matrix A.
        /// </summary>
        public uint L
        {
            get
            {
                return _l.Value;
            }

            set
            {
                // limit value to max matrix size
                _l.Value = (value > MaxMatrixSize) ? MaxMatrixSize : value;
            }
        }

        /// <summary>
        /// Gets or sets number of columns in matrix B.
        /// </summary>
        public uint N
        {
            get
            {
                return _n.Value;
            }

            set
            {
                // limit value to max matrix size
                _n.Value = (value > MaxMatrixSize) ? MaxMatrixSize : value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to conjugate input A.
        /// </summary>
        public bool ConjugateA
        {
            get
            {
                return _conjugateA.Value;
            }

            set
            {
                _conjugateA.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to conjugate input B.
        /// </summary>
        public bool ConjugateB
        {
            get
            {
                return _conjugateB.Value;
            }

            set
            {
                _conjugateB.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets input pattern of input A.
        /// </summary>
        public uint InputPatternA
        {
            get
            {
                return _inputPatternA.Value;
            }

            set
            {
                _inputPatternA.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets input pattern of input B.
        /// </summary>
        public uint InputPatternB
        {
            get
            {
                return _inputPatternB.Value;
            }

            set
            {
                _inputPatternB.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the cycles per matrix.
        /// </summary>
        public uint InitiationInterval
        {
            get
            {
                return _initiationInterval.Value;
            }

            set
            {
                _initiationInterval.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets output pattern of output C.
        /// </summary>
        public uint OutputPatternC
        {
            get
            {
                return _outputPatternC.Value;
            }

            set
            {
                _outputPatternC.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of pipelines stages.
        /// </summary>
        public uint PipelineStages
        {
            get
            {
                return _pipelineStages.Value;
            }

            set
            {
                _pipelineStages.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the old maximum number of pipelines stages. This is used for transacting.
        /// </summary>
        public uint OldMaxPipeline
        {
            get
            {
                return _oldMaxPileLine.Value;
            }

            set
            {
                _oldMaxPileLine.Value = value;
            }
        }

        /// <summary>
        /// Gets a value indicating cycles needed for input transmission.
        /// </summary>
        public uint InputCycles
        {
            get
            {
                // A is M x L and B is L x N. The input cost is the larger of their two
                // transmission times, since both must arrive.
                var cyclesA = GetMatrixTransmissionCycles(M, L, LinearAlgebraUtilities.IsRowWiseIn((LinearAlgebraMatrixMultiplyConstants.InputPattern)InputPatternA), LinearAlgebraUtilities.IsVectorIn((LinearAlgebraMatrixMultiplyConstants.InputPattern)InputPatternA));
                var cyclesB = GetMatrixTransmissionCycles(L, N, LinearAlgebraUtilities.IsRowWiseIn((LinearAlgebraMatrixMultiplyConstants.InputPattern)InputPatternB), LinearAlgebraUtilities.IsVectorIn((LinearAlgebraMatrixMultiplyConstants.InputPattern)InputPatternB));
                return System.Math.Max(cyclesA, cyclesB);
            }
        }

        /// <summary>
        /// Gets a value indicating the cycles for output transmission.
        /// </summary>
        public uint OutputCycles
        {
            get
            {
                // C is M x N, so its cycles use M and N with the flags of the output pattern.
                return GetMatrixTransmissionCycles(M, N, LinearAlgebraUtilities.IsRowWiseOut((LinearAlgebraMatrixMultiplyConstants.OutputPattern)OutputPatternC), LinearAlgebraUtilities.IsVectorOut((LinearAlgebraMatrixMultiplyConstants.OutputPattern)OutputPatternC));
            }
        }

        /// <summary>
        /// Gets all valid cycles (values that matrix can finish within interval).
        /// </summary>
        public Collection<uint> InitiationIntervalValueCollection
        {
            get
            {
                // The candidates are the three sizes and their pairwise products, because
                // IsValidOutputPattern accepts no other interval. With sizes clamped to
                // MaxMatrixSize, each product is at most 32768 * 32768 = 2^30 and stays within
                // uint.
                var productMN = M * (N);
                var productML = M * L;
                var productLN = L * N;

                uint[] referencedValues = { M, L, N, productML, productMN, productLN };
                // Sorting puts equal values side by side, so the loop below only has to compare
                // neighbours to drop duplicates. For M=2, L=2, N=4 the sorted array 2, 2, 4, 4, 8,
                // 8 becomes 2, 4, 8.
                System.Array.Sort(referencedValues);
                var referencedValueCollection = new List<uint>();
                var resultValueCollection = new Collection<uint>();

                // The first sorted value is always kept. Each later one is kept only when it
                // differs from the one before it.
                referencedValueCollection.Insert(0, referencedValues[0]);

                var index = 1;
                for (var i = 1; i < referencedValues.Length; i++)
                {
                    if (referencedValues[i] != referencedValues[i - 1])
                    {
                        referencedValueCollection.Insert(index, referencedValues[i]);
                        ++index;
                    }
                }

                // Filtering keeps ascending order, so the list runs from the shortest valid
                // interval to the longest. It is empty when no candidate passes.
                index = 0;
                foreach (var referencedValue in referencedValueCollection)
                {
                    if (IsValidInitiationInterval(M, L, N, (LinearAlgebraMatrixMultiplyConstants.InputPattern)InputPatternA, (LinearAlgebraMatrixMultiplyConstants.InputPattern)InputPatternB, referencedValue))
                    {
                        resultValueCollection.Insert(index, referencedValue);
                        ++index;
                    }
                }

                return resultValueCollection;
            }
        }

        /// <summary>
        /// Gets all valid initiation intervals as display strings.
        /// </summary>
        public Collection<string> InitiationIntervalCollection
        {
            get
            {
                var collection = new Collection<string>();

                for (var i = 0; i < InitiationIntervalValueCollection.Count; ++i)
                {
                    // Strings are built in the same order as the values, so index i here
                    // corresponds to index i of InitiationIntervalValueCollection.
                    var value = BuildInitiationIntervalString(InitiationIntervalValueCollection[i]);
                    collection.Insert(i, value);
                }
                return collection;
            }
        }

        /// <summary>
        /// Gets the initiation interval value in the MatrixMultiply representation.
        /// </summary>
        public string InitiationIntervalString => BuildInitiationIntervalString(InitiationInterval);

        /// <summary>
        /// Gets all valid output patterns.
        /// </summary>
        public Collection<LinearAlgebraMatrixMultiplyConstants.OutputPattern> OutputPatternValueCollection
        {
            get
            {
                // This depends on the sizes and InitiationInterval only, not on the input
                // patterns.
                return GetValidOutputPattern(M, L, N, InitiationInterval);
            }
        }

        /// <summary>
        /// Gets the maximum number of elements in row or column.
        /// </summary>
        public uint MaxMatrixSize
        {
            get
            {
                // At 32768, the product of two sizes is at most 2^30, which keeps every size
                // product computed in this class within uint.
                return 32768;
            }
        }

        /// <summary>
        /// Gets or sets the MatrixMultiplyNode input A terminal.
        /// </summary>
        public Terminal InputATerminal
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the MatrixMultiplyNode input B terminal.
        /// </summary>
        public Terminal InputBTerminal
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the MatrixMultiplyNode output C terminal.
        /// </summary>
        public ConfigurableTerminal OutputCTerminal
        {
            get
            {
                return _outputCTerminal;
            }

            set
            {
                _outputCTerminal = value;
            }
        }

        /// <summary>
        /// Gets or sets the MatrixMultiplyNode operation overflow terminal.
        /// </summary>
        public Terminal OutputOperationOverflowTerminal
        {
            get;
            set;
        }

        #endregion

        #region Static Property Symbols

        /// <summary>
        /// Gets the MPropertySymbol.
        /// </summary>
        public static readonly PropertySymbol MPropertySymbol =
            ExposeStaticProperty<MatrixMultiply>(
                c_mPropertyName,
                obj => obj.M,
                (obj, value) => obj.M = (uint)value,
                PropertySerializers.UnsignedIntegerSerializer,
                c_mDefault);

        /// <summary>
        /// Gets the LPropertySymbol.
        /// </summary>
        public static readonly PropertySymbol LPropertySymbol =
            ExposeStaticProperty<MatrixMultiply>(
                c_lPropertyName,
                obj => obj.L,
                (obj, value) => obj.L = (uint)value,
                PropertySerializers.UnsignedIntegerSerializer,
                c_lDefault);

        /// <summary>
        /// Gets the NPropertySymbol.
        /// </summary>
        public static readonly PropertySymbol NPropertySymbol =
            ExposeStaticProperty<MatrixMultiply>(
                c_nPropertyName,
                obj => obj.N,
                (obj, value) => obj.N = (uint)value,
                PropertySerializers.UnsignedIntegerSerializer,
                c_nDefault);

        /// <summary>
        /// Gets the ConjugateAPropertySymbol.
        /// </summary>
        public static readonly PropertySymbol ConjugateAPropertySymbol =
            ExposeStaticProperty<MatrixMultiply>(
                c_conjugateAPropertyName,
                obj => obj.ConjugateA,
                (obj, value) => obj.ConjugateA = (bool)value,
                PropertySerializers.BooleanSerializer,
                c_conjugateADefault);

        /// <summary>
        /// Gets the ConjugateBPropertySymbol.
        /// </summary>
        public static readonly PropertySymbol ConjugateBPropertySymbol =
            ExposeStaticProperty<MatrixMultiply>(
                c_conjugateBPropertyName,
                obj => obj.ConjugateB,
                (obj, value) => obj.ConjugateB = (bool)value,
                PropertySerializers.BooleanSerializer,
                c_conjugateBDefault);

        /// <summary>
        /// Gets the InputPatternAPropertySymbol.
        /// </summary>
        public static readonly PropertySymbol InputPatternAPropertySymbol =
            ExposeStaticProperty<MatrixMultiply>(
                c_inputPatternAPropertyName,
                obj => obj.InputPatternA,
                (obj, value) => obj.InputPatternA = (uint)value,
                PropertySerializers.UnsignedIntegerSerializer,
                c_inputPatternADefault);

        /// <summary>
        /// Gets the InputPatternBPropertySymbol.
        /// </summary>
        public static readonly PropertySymbol InputPatternBPropertySymbol =
            ExposeStaticProperty<MatrixMultiply>(
                c_inputPatternBPropertyName,
                obj => obj.InputPatternB,
                (obj, value) => obj.InputPatternB = (uint)value,
                PropertySerializers.UnsignedIntegerSerializer,
                c_inputPatternBDefault);

        /// <summary>
        /// Gets the InitiationIntervalPropertySymbol.
        /// </summary>
        public static readonly PropertySymbol InitiationIntervalPropertySymbol =
            ExposeStaticProperty<MatrixMultiply>(
                c_initiationIntervalPropertyName,
                obj => obj.InitiationInterval,
                (obj, value) => obj.InitiationInterval = (uint)value,
                PropertySerializers.UnsignedIntegerSerializer,
                c_initiationIntervalDefault);

        /// <summary>
        /// Gets the OutputPatternCPropertySymbol.
        /// </summary>
        public static readonly PropertySymbol OutputPatternCPropertySymbol =
            ExposeStaticProperty<MatrixMultiply>(
                c_outputPatternCPropertyName,
                obj => obj.OutputPatternC,
                (obj, value) => obj.OutputPatternC = (uint)value,
                PropertySerializers.UnsignedIntegerSerializer,
                c_outputPatternCDefault);

        /// <summary>
        /// Gets the PipelineStagesPropertySymbol.
        /// </summary>
        public static readonly PropertySymbol PipelineStagesPropertySymbol =
            ExposeStaticProperty<MatrixMultiply>(
                c_pipelineStagesPropertyName,
                obj => obj.PipelineStages,
                (obj, value) => obj.PipelineStages = (uint)value,
                PropertySerializers.UnsignedIntegerSerializer,
                c_pipelineStagesDefault);

        /// <summary>
        /// Gets the OldMaxPipelinePropertySymbol. This is a transacted property used only for the UI.
        /// </summary>
        public static readonly PropertySymbol OldMaxPipelinePropertySymbol =
            ExposeStaticProperty<MatrixMultiply>(
                c_oldMaxPipelinePropertyName,
                obj => obj.OldMaxPipeline,
                (obj, value) => obj.OldMaxPipeline = (uint)value,
                PropertySerializers.UnsignedIntegerSerializer,
                c_oldMaxPipelineStagesDefault);

        #endregion Static Property Symbols

        #region Static Utilities

        /// <summary>
        /// Converts an initiation interval value to string.
        /// </summary>
        /// <param name="initiationInterval">Value of cycles per matrix.</param>
        /// <returns>String representation of the initiation interval.</returns>
        private static string BuildInitiationIntervalString(uint initiationInterval)
        {
            // Invariant culture keeps the digits independent of the user's locale. Only the suffix
            // is localized.
            return System.Convert.ToString(initiationInterval, CultureInfo.InvariantCulture) +
                Resources.LocalizedStrings.MatrixMultiply_CyclesPerMatrix;
        }

        /// <summary>
        /// Gets all valid output pattern in collection.
        /// </summary>
        /// <param name="rowSizeA">Number of rows of matrix A.</param>
        /// <param name="columnSizeA">Number of columns of matrix A.</param>
        /// <param name="columnSizeB">Number of columns of matrix B.</param>
        /// <param name="initiationInterval">Cycles per matrix.</param>
        /// <returns>The valid output patterns.</returns>
        private static Collection<LinearAlgebraMatrixMultiplyConstants.OutputPattern> GetValidOutputPattern(
            uint rowSizeA,
            uint columnSizeA,
            uint columnSizeB,
            uint initiationInterval)
        {
            var outputPatternNum = 0;

            var collection = new Collection<LinearAlgebraMatrixMultiplyConstants.OutputPattern>();

            var allOutputPatterns = new[]
            {
                LinearAlgebraMatrixMultiplyConstants.OutputPattern.Matrix,
                LinearAlgebraMatrixMultiplyConstants.OutputPattern.VectorColumnWise,
                LinearAlgebraMatrixMultiplyConstants.OutputPattern.VectorRowWise,
            };

            // Patterns are tested in the fixed order Matrix, VectorColumnWise, VectorRowWise and
            // kept in that order. The collection is empty when the interval matches no
            // size-derived value.
            foreach (var outputPattern in allOutputPatterns)
            {
                if (IsValidOutputPattern(rowSizeA, columnSizeA, columnSizeB, initiationInterval, outputPattern))
                {
                    collection.Insert(outputPatternNum, outputPattern);
                    ++outputPatternNum;
                }
            }

            return collection;
        }

        /// <summary>
        /// Validate a initiation interval given matrix sizes and input patterns.
        /// </summary>
        /// <param name="rowSizeA">Number of rows of matrix A.</param>
        /// <param name="columnSizeA">Number of columns of matrix A.</param>
        /// <param name="columnSizeB">Number of columns of matrix B.</param>
        /// <param name="inputPatternA">Input A transmission pattern.</param>
        /// <param name="inputPatternB">Input B transmission pattern.</param>
        /// <param name="initiationInterval">Cycles per matrix.</param>
        /// <returns>Whether the given initiation interval is valid.</returns>
        public static bool IsValidInitiationInterval(
            uint rowSizeA,
            uint columnSizeA,
            uint columnSizeB,
            LinearAlgebraMatrixMultiplyConstants.InputPattern inputPatternA,
            LinearAlgebraMatrixMultiplyConstants.InputPattern inputPatternB,
            uint initiationInterval)
        {
            // check any valid outputPattern work
            var validOutputPattern = GetValidOutputPattern(rowSizeA, columnSizeA, columnSizeB, initiationInterval);

            // A is M x L and B is L x N. The slower of the two sets a lower bound, and an interval
            // shorter than that is rejected before any output pattern is considered. For M=2, L=3,
            // N=4 with both inputs flagged as row-wise vectors, A needs 2 cycles and B needs 3, so
            // an interval of 2 fails here.
            var inputCycles = GetMatrixTransmissionCycles(rowSizeA, columnSizeA, LinearAlgebraUtilities.IsRowWiseIn(inputPatternA), LinearAlgebraUtilities.IsVectorIn(inputPatternA));
            var weightCycles = GetMatrixTransmissionCycles(columnSizeA, columnSizeB, LinearAlgebraUtilities.IsRowWiseIn(inputPatternB), LinearAlgebraUtilities.IsVectorIn(inputPatternB));

            // return false since input cycles exceed II
            if (System.Math.Max(inputCycles, weightCycles) > initiationInterval)
            {
                return false;
            }

            // return true if any valid outputPattern can finish within II
            foreach (var outputPattern in validOutputPattern)
            {
                if (GetMatrixTransmissionCycles(
                    rowSizeA,
                    columnSizeB,
                    LinearAlgebraUtilities.IsRowWiseOut(outputPattern),
                    LinearAlgebraUtilities.IsVectorOut(outputPattern)) <= initiationInterval)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Calculate the cycles (length/width) of a matrix with different interface types.
        /// </summary>
        /// <param name="rowSize">The number of rows of the matrix.</param>
        /// <param name="columnSize">The number of columns of the matrix.</param>
        /// <param name="isRowWise">Is the matrix interface is row-wise or column-wise.</param>
        /// <param name="isVectorInterface">Is the matrix interface is vector or matrix.</param>
        /// <returns>The number of cycles needed to transmit the matrix.</returns>
        public static uint GetMatrixTransmissionCycles(
            uint rowSize,
            uint columnSize,
            bool isRowWise,
            bool isVectorInterface)
        {
            // With a vector interface the cycles are rowSize when row-wise and columnSize
            // otherwise. With a matrix interface they are rowSize * columnSize, and the row-wise
            // flag is ignored. For a 3 x 4 matrix: row-wise vector 3, column-wise vector 4, matrix
            // 12.
            uint cyclePerMatrix;
            if (isVectorInterface)
            {
                cyclePerMatrix = isRowWise ? rowSize : columnSize;
            }
            else
            {
                cyclePerMatrix = rowSize * columnSize;
            }

            return cyclePerMatrix;
        }

        /// <summary>
        /// Validate a output pattern given matrix sizes and initiation interval.
        /// </summary>
        /// <param name="rowSizeA">Number of rows of matrix A.</param>
        /// <param name="columnSizeA">Number of columns of matrix A.</param>
        /// <param name="columnSizeB">Number of columns of matrix B.</param>
        /// <param name="initiationInterval">Cycles per matrix.</param>
        /// <param name="outputPattern">Output C transmission pattern.</param>
        /// <returns>Whether the given output pattern is valid.</returns>
        public static bool IsValidOutputPattern(
            uint rowSizeA,
            uint columnSizeA,
            uint columnSizeB,
            uint initiationInterval,
            LinearAlgebraMatrixMultiplyConstants.OutputPattern outputPattern)
        {
            // The two tables are read in parallel by index, so they must keep the same length and
            // order. An initiation interval is accepted for a pattern only when it equals one of
            // the six size-derived values and the entry at the same index names that pattern. For
            // M=2, L=3, N=4 the values are 2, 3, 4, 6, 8, 12, so an interval of 8 (M*N) allows
            // only Matrix and an interval of 5 allows nothing.
            var referencedValue = new[]
            {
                rowSizeA,
                columnSizeA,
                columnSizeB,
                rowSizeA * columnSizeA,
                rowSizeA * columnSizeB,
                columnSizeA * columnSizeB,
            };

            var referencedOutputPattern = new[]
            {
                LinearAlgebraMatrixMultiplyConstants.OutputPattern.VectorColumnWise,
                LinearAlgebraMatrixMultiplyConstants.OutputPattern.VectorRowWise,
                LinearAlgebraMatrixMultiplyConstants.OutputPattern.VectorRowWise,
                LinearAlgebraMatrixMultiplyConstants.OutputPattern.VectorColumnWise,
                LinearAlgebraMatrixMultiplyConstants.OutputPattern.Matrix,
                LinearAlgebraMatrixMultiplyConstants.OutputPattern.VectorRowWise,
            };

            // When sizes coincide, several entries can match one interval, so that interval may
            // allow more than one pattern. For M=L=N=2 the values are 2, 2, 2, 4, 4, 4, so an
            // interval of 4 allows VectorColumnWise, Matrix and VectorRowWise.
            for (var i = 0; i < referencedValue.Length; ++i)
            {
                if (initiationInterval == referencedValue[i] && outputPattern == referencedOutputPattern[i])
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Create DFIR for this node.
        /// </summary>
        /// <param name="owningDiagram">Owning DFIR diagram.</param>
        /// <returns>Created matrixMultiplyNode DFIR node.</returns>
        public NationalInstruments.Dfir.Node CreateDfir(NationalInstruments.Dfir.Diagram owningDiagram)
        {
            // create the underlying DFIR node and initialize it
            var dfirNode = MatrixMultiplyNode.Create(this, owningDiagram);

            // initialize actor node attributes
            DspDiagramDfirUtilities.InitializeActorAttributes(dfirNode, this, ExecutionTime, (int)InitiationInterval);

            // Set SDF Attributes
            DspDiagramDfirUtilities.SetTokenCount(dfirNode.ATerminal, TokenCountA);
            DspDiagramDfirUtilities.SetTokenCount(dfirNode.BTerminal, TokenCountB);
            DspDiagramDfirUtilities.SetTokenCount(dfirNode.CTerminal, OutputCycles);

            return dfirNode;
        }

        /// <summary>
        /// Gets the execution time (Latency).
        /// </summary>
        private int ExecutionTime
        {
            get
            {
                // the element type of input A and B
                var elementTypeA = LinearAlgebraUtilities.GetElementType(InputATerminal.DataType);
                var elementTypeB = LinearAlgebraUtilities.GetElementType(InputBTerminal.DataType);

                // This stays 0 unless both input element types are fixed-point, so no latency is
                // computed in any other case.
                var validLatencyAndDspUsage = 0;
                if (elementTypeA.IsAnyFixedPoint() && elementTypeB.IsAnyFixedPoint())
                {
                    // The output element type, rounding and overflow settings come from the
                    // configured C terminal. Changing its word-length reduction mode therefore
                    // changes the computed latency.
                    var outputElementType = LinearAlgebraUtilities.GetElementType(OutputCTerminal.DataType);

                    // If input A or B cannot be complex, we can save quadrants
                    var isRealA = !elementTypeA.IsAnyComplexFixedPoint();
                    // Only complex fixed-point types count as complex here. Any other fixed-point
                    // operand is passed on as real.
                    var isRealB = !elementTypeB.IsAnyComplexFixedPoint();

                    // Get the full type of the element-wise computation
                    var elementwiseFullType = DspdLinearAlgebraUtilities.GetDotProductFullType(elementTypeA, elementTypeB, ConjugateA, ConjugateB, L);

                    // query information about rounding
                    var quantization = OutputCTerminal.WordLengthReductionMode.QuantizationMode;
                    var overflow = OutputCTerminal.WordLengthReductionMode.OverflowMode;
                    var roundingNeeded = LinearAlgebraUtilities.RoundingNeeded(elementwiseFullType, outputElementType);
                    var overflowPossible = LinearAlgebraUtilities.OverflowPossible(elementwiseFullType, outputElementType, quantization);

                    // compute implementation option
                    var implementationOption = LinearAlgebraUtilities.GetMatrixMultiplyCoreImplementationDetails(M, L, N, InitiationInterval, (LinearAlgebraMatrixMultiplyConstants.OutputPattern)OutputPatternC, LinearAlgebraUtilities.IsVectorIn((LinearAlgebraMatrixMultiplyConstants.InputPattern)InputPatternA));

                    // determine and update latency
                    var productFitInDsp48 = LinearAlgebraUtilities.ProductFitInDsp48(elementTypeA, elementTypeB, elementwiseFullType);

                    // The implementation option above uses the sizes, the interval, the output
                    // pattern and only input A's vector flag. The latency additionally uses both
                    // input patterns, PipelineStages, the DSP48 fit and the rounding and overflow
                    // results.
                    validLatencyAndDspUsage = (int)LinearAlgebraUtilities.GetMatrixMultiplyLatency(implementationOption, (LinearAlgebraMatrixMultiplyConstants.InputPattern)InputPatternA, (LinearAlgebraMatrixMultiplyConstants.InputPattern)InputPatternB, M, L, N, PipelineStages, productFitInDsp48, isRealA, isRealB, quantization, roundingNeeded, overflow, overflowPossible);
                }

                return validLatencyAndDspUsage;
            }
        }

        /// <summary>
        /// Computes the number of tokens needed for each terminal.
        /// </summary>
        /// <param name="nodeTerminal">Any terminal of this node.</param>
        /// <returns>The number of tokens for that node terminal.</returns>
        public uint TokenCountForTerminal(NodeTerminal nodeTerminal)
        {
            // This matches on the terminal IDs given in the constructor, so renaming an ID changes
            // which count a terminal gets. The overflow terminal falls to the default of 1. C uses
            // OutputCycles, so for C the token count equals the transmission cycles, unlike A and
            // B.
            switch (nodeTerminal.TerminalIdentifier)
            {
                case c_inputATerminalId:
                    return TokenCountA;
                case c_inputBTerminalId:
                    return TokenCountB;
                case c_outputCTerminalId:
                    return OutputCycles;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Gets number of tokens that input A needs. This is not input transmission time.
        /// </summary>
        private uint TokenCountA
        {
            get
            {
                // The token count is not the transmission time. For VectorColumnWise A this
                // returns M, the length of one column, not the number of columns. Each matrix
                // pattern needs every element, M*L. Any pattern not listed yields 1.
                switch ((LinearAlgebraMatrixMultiplyConstants.InputPattern)InputPatternA)
                {
                    case LinearAlgebraMatrixMultiplyConstants.InputPattern.VectorColumnWise:
                        return M;
                    case LinearAlgebraMatrixMultiplyConstants.InputPattern.VectorRowWise:
                        return L;
                    case LinearAlgebraMatrixMultiplyConstants.InputPattern.MatrixColumnMajor:
                    case LinearAlgebraMatrixMultiplyConstants.InputPattern.MatrixRowMajor:
                        return M * L;
                    default:
                        return 1;
                }
            }
        }

        /// <summary>
        /// Gets number of tokens that input B needs. This is not input transmission time.
        /// </summary>
        private uint TokenCountB
        {
            get
            {
                // B is L x N, so a column-wise vector carries L elements, a row-wise vector N, and
                // a whole matrix L*N. Unlisted patterns yield 1.
                switch ((LinearAlgebraMatrixMultiplyConstants.InputPattern)InputPatternB)
                {
                    case LinearAlgebraMatrixMultiplyConstants.InputPattern.VectorColumnWise:
                        return L;
                    case LinearAlgebraMatrixMultiplyConstants.InputPattern.VectorRowWise:
                        return N;
                    case LinearAlgebraMatrixMultiplyConstants.InputPattern.MatrixColumnMajor:
                    case LinearAlgebraMatrixMultiplyConstants.InputPattern.MatrixRowMajor:
                        return L * N;
                    default:
                        return 1;
                }
            }
        }

        #endregion
    }
}
