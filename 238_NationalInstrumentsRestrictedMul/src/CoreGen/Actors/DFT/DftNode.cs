namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.DFT
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Compiler;
    using Compiler.Core.Configuration;
    using DataTypes;
    using DataValues;
    using NationalInstruments.DataTypes;
    using Dfir;
    using NationalInstruments.Dfir;
    using NationalInstruments.Compiler;
    using Dfir.Core;
    using Dfir.Utilities;
    using NationalInstruments.Fpga.Dfir;
    using Interfaces.DocumentModel;
    using Interfaces.Dfir;
    using NationalInstruments.Compiler.SemanticAnalysis;
    using UserMessages;
    using static Internal.TimingData;

    /// <summary>
    /// The DFT node is modestly complicated in that it can configure itself
    /// depending on which device it is targeting.
    /// </summary>
    public class DftNode : XilinxIPNode, IFixedPointOperationInformation, IDeferredSDFActorMOC
    {
        /// <summary>
        /// Accepted word length for a wired signed complex fixed-point input, in bits. It matches
        /// the 8..18 range of the DataWidth property on XilinxDft.
        /// </summary>
        private const uint MinWordLength = 8u;
        private const uint MaxWordLength = 18u;

        /// <summary>
        /// The core type identifier of the DFT IP.
        /// </summary>
        public const string CoreTypeId = "DFT";

        private readonly string _componentName;
        private readonly ValriTor _blockExponentType;
        private readonly int _transformLength;
        private readonly int _transformLengthIndex;
        private readonly bool _isForward;
        /// <summary>
        /// Created on first read and then reused, so every caller gets the same instance.
        /// </summary>
        private DynamicCluster _configurationCluster = null;
        private DftNodeHelper _dftNodeHelper;

        /// <summary>
        /// Returns the transform length.
        /// </summary>
        public int TransformLength
        {
            get { return _transformLength; }
        }

        /// <summary>
        /// Returns the transform length index.
        /// </summary>
        public int TransformLengthIndex
        {
            get { return _transformLengthIndex; }
        }

        /// <summary>
        /// Returns whether the transform is forward (vs inverse).
        /// </summary>
        public bool IsForward
        {
            get { return _isForward; }
        }

        private int DataWidth
        {
            // Taken from the input terminal type rather than the DataWidth source property, so it
            // is only meaningful after type propagation has set Input.DataType.
            get { return Input.DataType.GetSizeOfTypeInBits(); }
        }

        /// <summary>
        /// An Operator class property that can be configured by a compile test
        /// </summary>
        public DynamicCluster Configuration
        {
            get
            {
                if (_configurationCluster == null)
                {
                    _configurationCluster = new DynamicCluster("Size", "Direction", "DataWidth");
                }
                // The values are rewritten on every read so the cluster always reflects the node's
                // current settings and input type.
                _configurationCluster[0] = (object)TransformLengthIndex;
                // Direction is encoded as 1 for forward and 0 for inverse.
                _configurationCluster[1] = (object)((IsForward) ? 1 : 0);
                _configurationCluster[2] = (object)DataWidth;
                return _configurationCluster;
            }
        }

        /// <summary>
        /// The Block floating point output type
        /// </summary>
        public ValriTor BlockExponentType
        {
            get { return _blockExponentType; }
        }

        /// <summary>
        /// Gets the input terminal
        /// </summary>
        public Terminal Input
        {
            get { return InputTerminals.ElementAt(0); }
        }

        /// <summary>
        /// Gets the output terminal
        /// </summary>
        public Terminal Output
        {
            get { return OutputTerminals.ElementAt(0); }
        }

        /// <summary>
        /// Returns the full Output type of this dFT node when using fixed types.
        /// The implicit output type is unknown by the Output terminal, therefore 
        /// this property is needed to return the proper output type since it depends
        /// upon the templatized Xilinx IP. If the output type is specified
        /// then the Output type will be used. 
        /// </summary>
        public ValriTor FullPrecisionFixedPointOutputType
        {
            // Recomputed on each read from the current input type. It yields Unset when the input
            // is not signed complex fixed-point.
            get { return CalculateDftFullType(Input.DataType, TransformLength); }
        }

        private static readonly DfirMessage InvalidInputTypeErrorMessage =
            new DfirMessage(NationalInstruments.SourceModel.MessageSeverity.Error, BuiltInMessageCategory.WireBreaking, DspDiagramErrorMessage.PolymorphicTypeConflictDftComplexFixedPoint);

        /// <summary>
        /// Creates a DFT node.
        /// </summary>
        public static DftNode Create(NationalInstruments.Dfir.Diagram diagram, IXilinxDft sourceModel)
        {
            return new DftNode(diagram, sourceModel);
        }

        /// <summary>
        /// CTOR
        /// </summary>
        public DftNode(NationalInstruments.Dfir.Diagram diagram, IXilinxDft sourceModel)
            : base(diagram, 1, 1)
        {
            _isForward = sourceModel.Forward.Value;
            _transformLength = sourceModel.TransformLength.Value;
            _transformLengthIndex = sourceModel.TransformLength.Index;
            // Unsigned, 4 integer bits and no fraction, so the block exponent ranges from 0 to 15.
            _blockExponentType = PFTypes
                .Factory.MakeFixedPoint(false, 4, 0);
            // The helper starts on the device from Create7975Device. CalculateActorMOC replaces it
            // with the compile target's device.
            UpdateDftNodeHelper(DeviceCharacteristics.Create7975Device());
            _componentName = BuildVHDLComponentName(CoreTypeId);
        }

        /// <summary>
        /// Copy CTOR
        /// </summary>
        protected DftNode(NationalInstruments.Dfir.Diagram newParentDiagram, DftNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            _isForward = nodeToCopy._isForward;
            _transformLength = nodeToCopy._transformLength;
            _transformLengthIndex = nodeToCopy._transformLengthIndex;
            _blockExponentType = nodeToCopy._blockExponentType;
            _componentName = BuildVHDLComponentName(CoreTypeId);
            // A copy keeps the source node's device instead of returning to the default one.
            UpdateDftNodeHelper(nodeToCopy._dftNodeHelper.Device);
        }

        /// <summary>
        /// Copies this node into the given parent.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new DftNode((NationalInstruments.Dfir.Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Generate the XCO parameters
        /// </summary>
        public Dictionary<string, string> BuildXcoParameterDictionary()
        {
            var xcoParameters = new Dictionary<string, string>();
            // data_width comes from the input type, so this must run after type propagation.
            xcoParameters.SetString("component_name", _componentName);
            xcoParameters.SetInt("data_width", DataWidth);
            xcoParameters.SetBool("clock_enable", false);
            xcoParameters.SetString("speed_optimization", "Speed");
            xcoParameters.SetBool("support_size_1536", true);
            xcoParameters.SetBool("synchronous_clear", false);
            return xcoParameters;
        }

        /// <summary>
        /// Calculates and returns the actor timing.
        /// </summary>
        public ISDFActorMOC CalculateActorMOC(DeviceCharacteristics device, CompileCancellationToken cancellationToken)
        {
            // The helper is refreshed here so that CreateComponentNode later builds the IP
            // component for this target device.
            UpdateDftNodeHelper(device);
            int executionTime = GetExecutionTime(TransformLength);
#pragma warning disable 618 // Ignore deprecation warning on this constructor.
            // The execution time derived from the transform length is passed as both constructor
            // arguments.
            return new SDFActorMOC(executionTime, executionTime);
#pragma warning restore 618
        }

        internal void UpdateDftNodeHelper(DeviceCharacteristics device)
        {
            _dftNodeHelper = DftNodeHelper.Create(device, this);
        }

        /// <summary>
        /// Returns an async task to create an actor diagram with time determinism
        /// </summary>
        public override async Task<DfirRoot> CreateXilinxIPActorDiagramAsync(DspDiagramCompileInfo compileInfo)
        {
            var actorDiagram = await compileInfo.GetDfirFromTemplateAsync("DSPD_SCTL_Template_DFT_TopLevel.gcdl", ParentDiagram);
            var diagram = actorDiagram.BlockDiagram;
            var constants = diagram.GetAllNodes().OfType<Constant>();
            // This relies on the template's constant order. The first constant receives the
            // full-precision type and the last receives the configured output type. Reordering the
            // template would swap them.
            constants.First().DataType = FullPrecisionFixedPointOutputType;
            constants.Last().DataType = Output.DataType;
            var outputConverter = diagram.GetAllNodes().OfType<ToComplexFixedPointPrimitive>().Last();
            // The last converter narrows full precision to the output type, so it takes the
            // overflow and rounding modes chosen on the output terminal.
            outputConverter.ValueOutTerminal.SetOverflowMode(Output.GetOverflowMode());
            outputConverter.ValueOutTerminal.SetQuantizationMode(Output.GetQuantizationMode());
            var ipHelpers = CreateComponentNode(diagram);
            // The size port is a 6-bit unsigned value, so the length index must lie in 0..63.
            var sizeConstant = Number.Create(_transformLengthIndex);
            // The cast keeps only the low 16 bits, so the transform length must be at most 65535.
            // The default of 1200 fits.
            var icConstant = (ushort)_transformLength;
            diagram.ReplaceAccessorWithNodeConnection("RFFD", ipHelpers["rffd"]);
            diagram.ReplaceAccessorWithObjectConstant("IC", icConstant, PFTypes.UInt16);
            diagram.ReplaceAccessorWithBooleanConstant("isForward", _isForward);
            diagram.ReplaceAccessorWithNodeConnection("isForwardOut", ipHelpers["fwd_inv"]);
            diagram.ReplaceAccessorWithObjectConstant("SizeIn", sizeConstant,
                PFTypes.Factory.MakeFixedPoint(false, 6, 0));
            diagram.ReplaceAccessorWithNodeConnection("SizeOut", ipHelpers["size"]);
            diagram.ReplaceAccessorWithNodeConnection("FdIn", ipHelpers["fd_in"]);
            diagram.ReplaceAccessorWithNodeConnection("Data Valid", ipHelpers["data_valid"]);
            diagram.ReplaceAccessorWithNodeConnection("xnReIn", ipHelpers["xn_re"]);
            diagram.ReplaceAccessorWithNodeConnection("xnImIn", ipHelpers["xn_im"]);
            diagram.ReplaceAccessorWithNodeConnection("xkReOut", ipHelpers["xk_re"]);
            diagram.ReplaceAccessorWithNodeConnection("xkImOut", ipHelpers["xk_im"]);
            diagram.ReplaceAccessorWithNodeConnection("blkExpOut", ipHelpers["blk_exp"]);
            return actorDiagram;
        }

        /// <summary>
        /// Propagates the input and output types of the node.
        /// </summary>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Keeping the Source of Truth in the plugin, let's check to see if the input terminal is connected. If it is connected, then we want to make
            // sure that the terminal and the plugin are in sync.
            bool isInputTerminalConnected = Input.TestRequiredTerminalConnected();

            var outputType = ValriTor.Unset;
            var desiredOutputType = Output.GetDesiredTypeOrUnset();
            if (!desiredOutputType.IsUnset())
            {
                outputType = PFTypes.PromoteToComplex(desiredOutputType);
            }

            ValriTor inputType;
            // When a floating-point output is requested, the input is forced to complex double and
            // the wired type is not checked.
            if (!outputType.IsUnset() && outputType.IsComplexFloatingPoint())
            {
                inputType = PFTypes.ComplexDouble;
            }
            else
            {
                // This is the fallback when nothing valid is wired: the default normalized signed
                // complex fixed-point type under FPGA type rules, otherwise complex double.
                inputType = UseFpgaTypeRules(typePropagationAccessor.Target)
                    ? FixedPointHelperFunctions.DefaultNormalizedType.PromoteToSignedComplex()
                    : PFTypes.ComplexDouble;

                if (isInputTerminalConnected)
                {
                    ValriTor inputTerminalType = Input.ConnectedTerminal.DataType;
                    if (inputTerminalType.IsSignedComplexFixedPoint())
                    {
                        var wordLength = inputTerminalType.GetSizeOfTypeInBits();
                        // An out-of-range word length reports an error and keeps the fallback
                        // type, so the types downstream stay defined.
                        if (wordLength < MinWordLength || wordLength > MaxWordLength)
                        {
                            Input.SetDfirMessage(InvalidInputTypeErrorMessage);
                        }
                        else
                        {
                            inputType = inputTerminalType;
                        }
                    }
                    else if (inputTerminalType.IsComplexFloatingPoint())
                    {
                        inputType = PFTypes.ComplexDouble;
                        //Don't report error for float input, it will be coerced.
                    }
                    else
                    {
                        Input.SetDfirMessage(InvalidInputTypeErrorMessage);
                    }
                }
            }

            // The input type must be set before the output type, because
            // FullPrecisionFixedPointOutputType reads Input.DataType.
            Input.DataType = inputType;

            if (outputType.IsUnset())
            {
                // With no requested output type, a float input gives complex double. Otherwise the
                // output gets full precision from the input type and the transform length.
                outputType = Input.DataType.IsComplexFloatingPoint() ? PFTypes.ComplexDouble : FullPrecisionFixedPointOutputType;
            }

            Output.DataType = outputType;
            return NationalInstruments.Core.AsyncHelpers.CompletedTask;

        }

        /// <summary>
        /// Each read builds a new list in the same order. CreateComponentNode reads it twice and
        /// relies on both lists matching.
        /// </summary>
        private IEnumerable<XilinxIPComponentPort> ComponentPorts
        {
            get
            {
                var ports = new List<XilinxIPComponentPort>
                {
                    XilinxIPNodeHelpers.DefaultClockPort
                };
                // Data ports carry the real part type of the input. The xk outputs use the same
                // word type as the inputs, and blk_exp carries the block exponent.
                ports.AddDataPort("xn_re", TokenType, Direction.Input);
                ports.AddDataPort("xn_im", TokenType, Direction.Input);
                ports.AddDataPort("size", PFTypes.Factory.MakeFixedPoint(false, 6, 0),
                    Direction.Input);
                ports.AddDataPort("fwd_inv", PFTypes.Boolean, Direction.Input);
                ports.AddDataPort("fd_in", PFTypes.Boolean, Direction.Input);
                ports.AddDataPort("xk_re", TokenType, Direction.Output);
                ports.AddDataPort("xk_im", TokenType, Direction.Output);
                ports.AddDataPort("blk_exp", _blockExponentType, Direction.Output);
                ports.AddDataPort("fd_out", PFTypes.Boolean, Direction.Output);
                ports.AddDataPort("data_valid", PFTypes.Boolean, Direction.Output);
                ports.AddDataPort("rffd", PFTypes.Boolean, Direction.Output);
                return ports;
            }
        }

        private ValriTor TokenType
        {
            get { return PFTypes.DemoteComplexToReal(Input.DataType); }
        }

        /// <summary>
        /// Creates the XilinxIPComponent. 
        /// </summary>
        internal Dictionary<string, Terminal> CreateComponentNode(NationalInstruments.Dfir.Diagram diagram)
        {
            var ipParameters = BuildXcoParameterDictionary();
            var component = _dftNodeHelper.GetXilinxIpComponent(
                ipParameters,
                ComponentPorts,
                NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations.DspDiagramDfirUtilities.GetActorAttributes(this).ExecutionTime.SingleValue,
                NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations.DspDiagramDfirUtilities.GetActorAttributes(this).InitiationInterval.SingleValue); // use SingleValue because dft is a single rate node

            var node = XilinxIPComponentNode.Create(diagram, component);

            // The parameter constants are created before the terminal dictionary is built, and the
            // parameter count is passed to the builder along with the ports.
            node.CreateParameterConstants(ipParameters);
            return XilinxIPNodeHelpers.BuildTerminalDictionary(node, ipParameters.Count, ComponentPorts);
        }

        /// <summary>
        /// The operator class is fixed at FFT.
        /// </summary>
        public ConfigurableTerminalOperatorClass OperatorClass
        {
            get { return ConfigurableTerminalOperatorClass.Fft; }
        }

        /// <summary>
        /// Returns whether configurability is required. Always true in this case
        /// </summary>
        public bool IsConfigurable
        {
            get { return true; }
        }

        /// <summary>
        /// Calculates the full precision fixed point output type from the input
        /// type.
        /// </summary>
        private static ValriTor CalculateDftFullType(ValriTor inputType, int transformLength)
        {
            // Float inputs never reach this method from type propagation, because they take the
            // complex double path.
            if (!inputType.IsSignedComplexFixedPoint())
            {
                NationalInstruments.Core.Log.ReportErrorInternal(3869425266u, "Attempt to calculate fixed-point DFT output type from invalid input type; callers should never do this.");
                return ValriTor.Unset;
            }

            // Bit growth is ceil(log2(N) + 1). For N = 1200, log2 is about 10.23, plus 1 gives
            // 11.23, so 12 bits. A signed input with 2 integer bits then gets 14, and the fraction
            // bits are unchanged.
            int growthBits = (int)(Math.Ceiling(Math.Log(transformLength, 2) + 1));
            return PFTypes.Factory.MakeComplexFixedPoint(inputType.IsSigned(), (short)(inputType.GetLeft() + growthBits), inputType.GetRight());
        }
    }
}
