using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Dfir;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.FFT;
using NationalInstruments.Restricted.MultirateDiagram.CoreGen.Support;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.UserMessages;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.FFT
{
    /// <summary>
    /// A class that represents the green-g FFT Node.
    /// </summary>
    public class FFTNode : XilinxIPNode, IFixedPointOperationInformation, IDeferredSDFActorMOC
    {
        #region Member variables
        /// <summary>
        /// This stays null until UpdateFftNodeHelper runs, from CalculateActorMOC or from copying a
        /// node that had one. CreateXilinxIPActorDiagramAsync dereferences it.
        /// </summary>
        internal FFTNodeHelper NodeHelper { get; set; }

        /// <summary>
        /// The core type id.
        /// </summary>
        public const string CoreTypeId = "FFT";

        /// <summary>
        /// Copies share this same cache instance, because the copier assigns the reference.
        /// </summary>
        private readonly ITclResultCache _tclResultCache;

        // these sink variables only get set in the node's constructor, do not set them anywhere else
        private readonly int _cyclicPrefixLength;
        /// <summary>
        /// These are readonly, so both constructors must set every one of them.
        /// </summary>
        private readonly int _channelCount;
        private readonly bool _forward;
        private readonly bool _shift;

        // this have source-level and Xilinx-level values . We hide this complexity by exposing the source-level values publicly.
        // You should implicitly only refer to the source-level values.
        // The only places you should refer to the Xilinx-level values are when you're building the diagram that encompasses
        // the Xilinx IP.  Everywhere else only refer to the source-level values.
        private ValriTor _inputTypeSourceLevel;
        /// <inheritdoc/>
        public ValriTor InputTypeSourceLevel { get { return _inputTypeSourceLevel; } }

        /// <summary>
        /// The complex source-level type demoted to real. It must be recomputed whenever the
        /// source-level type changes, because OutputTypeXilinxLevel reads it.
        /// </summary>
        private ValriTor _inputTypeXilinxLevel;
        /// <inheritdoc/>
        public ValriTor InputTypeXilinxLevel => _inputTypeXilinxLevel;

        /// <inheritdoc/>
        public ValriTor OutputTypeSourceLevel { get; private set; }

        /// <inheritdoc/>
        public ValriTor OutputTypeXilinxLevel
        {
            get
            {
                // Recomputed on every access from the current input type, so it follows type
                // propagation. Example: 16 bits with 1 integer bit and N=1024. Forward gives
                // offset 1+1+10=12 and second argument 16+10+1-12=15. Inverse gives 2 and 25. The
                // two arguments always sum to bits+log2(N)+1.
                double outputOffset = _inputTypeXilinxLevel.GetNumberOfIntegerBits() + 1 +
                                      (Forward ? Math.Log(TransformLength, 2) : 0);

                return PFTypes.Factory.MakeFixedPoint(
                    true,
                    (short) outputOffset,
                    (short) (_inputTypeXilinxLevel.GetSizeOfTypeInBits() + (long) Math.Log(TransformLength, 2) + 1 -
                             outputOffset));
            }
        }
        private readonly int _targetClockFrequency;
        private readonly int _targetThroughput;

        private readonly int _transformLength;
        #endregion
        #region Constructor(s)
        /// <summary>
        /// Creates an instance of the FFT node.
        /// </summary>
        /// <param name="diagram">The target diagram.</param>
        /// <param name="sourceModel">Source model that describes the FFT configuration</param>
        /// <returns>The created FFT node object.</returns>
        public static FFTNode Create(Diagram diagram, IXilinxFFT sourceModel)
        {
            return new FFTNode(diagram, sourceModel);
        }

        /// <summary>
        /// INITIALIZES A NEW INSTANCE OF THE <see cref="FFTNode"/> CLASS.
        /// </summary>
        protected FFTNode(Diagram diagram, IXilinxFFT sourceModel)
            : base(diagram, (uint)sourceModel.ChannelCount, (uint)sourceModel.ChannelCount)
        {
            _tclResultCache = sourceModel.TclResultCache;

            _targetClockFrequency = sourceModel.DesignClockFrequencyMHz;
            // The requested throughput is clamped into the range [MinThroughput, MaxThroughput].
            _targetThroughput = ModelHelpers.Coerce(sourceModel.TargetThroughput, sourceModel.MinThroughput, sourceModel.MaxThroughput);

            _transformLength = sourceModel.TransformLength;
            _cyclicPrefixLength = sourceModel.EffectiveCyclicPrefixLength;
            _channelCount = sourceModel.ChannelCount;
            _forward = sourceModel.Forward;
            _shift = sourceModel.ShiftDCToCenter;

            // FPGA type rules are always used here. Type propagation later picks the rules from
            // the target.
            _inputTypeSourceLevel = GetDefaultInputType(true);
            _inputTypeXilinxLevel = PFTypes.DemoteComplexToReal(_inputTypeSourceLevel);
            // This reads _inputTypeXilinxLevel, so the two input types must be set first.
            OutputTypeSourceLevel = PFTypes.PromoteToComplex(OutputTypeXilinxLevel);

            InputTerminals.SafeForEach(terminal => { terminal.DataType = _inputTypeSourceLevel; });
            OutputTerminals.SafeForEach(terminal => { terminal.DataType = OutputTypeSourceLevel; });

            // Default implementation algorithm
            Implementation = Implementation.radix_4_burst_io;
            // -1 means the stage count has not been queried yet. CalculateActorMOC replaces it
            // with the Tcl result.
            BlockRamStages = -1;

            // ComponentName is get-only, so only constructors can assign it.
            ComponentName = BuildVHDLComponentName(CoreTypeId);
        }

        #region Copier Constructors

        /// <summary>
        /// Makes a copy of the node in the new parent that is passed in.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new FFTNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// A copier constructor.
        /// </summary>
        protected FFTNode(Diagram newParentDiagram, XilinxIPNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            var nodeToCopyAsFft = (FFTNode)nodeToCopy;
            _tclResultCache = nodeToCopyAsFft._tclResultCache;

            // this sink variables only get set in the node's constructor, do not set them anywhere else
            _cyclicPrefixLength = nodeToCopyAsFft._cyclicPrefixLength;
            _channelCount = nodeToCopyAsFft._channelCount;
            _forward = nodeToCopyAsFft._forward;
            _shift = nodeToCopyAsFft._shift;

            Implementation = nodeToCopyAsFft.Implementation;
            BlockRamStages = nodeToCopyAsFft.BlockRamStages;
            _targetClockFrequency = nodeToCopyAsFft._targetClockFrequency;
            _targetThroughput = nodeToCopyAsFft._targetThroughput;
            _transformLength = nodeToCopyAsFft._transformLength;

            _inputTypeSourceLevel = nodeToCopyAsFft._inputTypeSourceLevel;
            _inputTypeXilinxLevel = nodeToCopyAsFft._inputTypeXilinxLevel;
            OutputTypeSourceLevel = nodeToCopyAsFft.OutputTypeSourceLevel;

            ComponentName = BuildVHDLComponentName(CoreTypeId);

            // The helper is built around its own node. The copy therefore gets a new helper for
            // the same device instead of the original's.
            if (nodeToCopyAsFft.NodeHelper != null)
            {
                UpdateFftNodeHelper(nodeToCopyAsFft.NodeHelper.Device);
            }
        }
        #endregion

        #endregion
        #region Properites

        /// <summary>
        /// Gets the name of the vhdl component corresponding to the FFT for the target device.
        /// </summary>
        public string ComponentName { get; }

        /// <summary>
        /// Gets the configured length of the cyclic prefix.
        /// </summary>
        public int CyclicPrefixLength { get { return _cyclicPrefixLength; } }

        /// <summary>
        /// Gets >= 1.  Specifies the number channels.
        /// </summary>
        public int ChannelCount { get { return _channelCount; } }

        /// <summary>
        /// Gets forward/reverse can be used to represent the direction of the fft.
        /// </summary>
        public bool Forward { get { return _forward; } }

        /// <summary>
        /// Gets should the DC component always appear in bin 0 or on a bin closer to the center of the bins.
        /// </summary>
        public bool Shift { get { return _shift; } }

        /// <summary>
        /// Gets whether or not to use floating point for behavioral simulation.
        /// </summary>
        public bool UseFloatingPointBehavioralSimulation => InputTypeSourceLevel.IsFloatingPoint() ||
            OutputTypeSourceLevel.IsFloatingPoint();

        /// <summary>
        /// The false branch uses complex double instead of fixed point.
        /// </summary>
        private ValriTor GetDefaultInputType(bool useFpgaTypeRules)
        {
            if (useFpgaTypeRules)
            {
                var type = FixedPointHelperFunctions.DefaultNormalizedType;
                return type.PromoteToSignedComplex();
            }
            else
            {
                return PFTypes.ComplexDouble;
            }
        }

        /// <summary>
        /// The implementation used to perform the fft
        /// </summary>
        public Implementation Implementation { get; protected set; }

        /// <summary>
        /// The number of pipelined block ram stages in each stage of the fft calculation.
        /// </summary>
        public int BlockRamStages { get; private set; }

        /// <summary>
        /// The target clock frequency in MHz.
        /// </summary>
        public int TargetClockFrequency { get { return _targetClockFrequency; } }

        /// <summary>
        /// The target throughput.
        /// </summary>
        public int TargetThroughput { get { return _targetThroughput; } }

        /// <summary>
        /// Valid input types are signed complex fixed-point of 8 to 32 bits and complex floating-point.
        /// </summary>
        private static bool IsValidInputType(ValriTor type)
        {
            // Word lengths from 8 to 32 inclusive pass. For example, 7 or 33 bits fail.
            if (type.IsSignedComplexFixedPoint())
            {
                var wordLength = type.GetSizeOfTypeInBits();
                return wordLength >= 8 && wordLength <= 32;
            }

            if (type.IsComplexFloatingPoint())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the length of the transform.
        /// </summary>
        /// <value>
        /// The length of the transform.
        /// </value>
        public int TransformLength
        {
            get { return _transformLength; }
        }

        #endregion
        #region Type propagation

        static readonly DfirMessage InvalidInputTypeErrorMessage = new DfirMessage(NationalInstruments.SourceModel.MessageSeverity.Error,
            BuiltInMessageCategory.WireBreaking, DspDiagramErrorMessage.PolymorphicTypeConflictFftComplexFixedPoint);

        static readonly DfirMessage InvalidCoercionInputTypeErrorMessage = new DfirMessage(NationalInstruments.SourceModel.MessageSeverity.Error,
            BuiltInMessageCategory.Semantic, DspDiagramErrorMessage.InvalidCoercedTypeForFftComplexFixedPoint);

        /// <inheritdoc/>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            ValriTor outputType = OutputTerminals.First().GetDesiredTypeOrUnset();

            // A floating-point desired output forces complex double input, whatever is wired in.
            if (outputType.IsFloatingPoint())
            {
                _inputTypeSourceLevel = PFTypes.ComplexDouble;
            }
            else
            {
                var defaultInputType = GetDefaultInputType(UseFpgaTypeRules(typePropagationAccessor.Target));
                // The widening starts from the default type and covers all connected inputs.
                var widenedType = NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.WidenTypeAcrossConnectedInputs(InputTerminals.ToList(), defaultInputType, IsValidInputType);

                // An invalid widened type is reported on the node. The default is then used so
                // propagation still yields a usable type.
                if (!IsValidInputType(widenedType))
                {
                    this.SetDfirMessage(InvalidCoercionInputTypeErrorMessage);
                    _inputTypeSourceLevel = defaultInputType;
                }
                else if (widenedType.IsComplexFloatingPoint())
                {
                    _inputTypeSourceLevel = PFTypes.ComplexDouble;
                }
                else
                {
                    _inputTypeSourceLevel = widenedType;
                }
            }

            // This must run before the output type below, which derives from it.
            _inputTypeXilinxLevel = PFTypes.DemoteComplexToReal(_inputTypeSourceLevel);

            foreach (var terminal in InputTerminals)
            {
                terminal.DataType = _inputTypeSourceLevel;

                // This flags each wire whose type is invalid, in addition to the node-level
                // message.
                if (terminal.TestRequiredTerminalConnected() && !IsValidInputType(terminal.ConnectedTerminal.DataType))
                {
                    terminal.SetDfirMessage(InvalidInputTypeErrorMessage);
                }
            }

            // An explicitly desired output type takes precedence over the derived one.
            if (!outputType.IsUnset())
            {
                OutputTypeSourceLevel = PFTypes.PromoteToComplex(outputType);
            }
            else
            {
                // Tweak the output type when the input is floating point
                if (_inputTypeSourceLevel.IsFloatingPoint())
                {
                    OutputTypeSourceLevel = PFTypes.ComplexDouble;
                }
                else
                {
                    OutputTypeSourceLevel = PFTypes.PromoteToComplex(OutputTypeXilinxLevel);
                }
            }

            OutputTerminals.SafeForEach(terminal => { terminal.DataType = OutputTypeSourceLevel;});

            return AsyncHelpers.CompletedTask;
        }

        #endregion
        #region SDF MOC calculations

        /// <summary>
        /// Computes the MOC based on the algorithm implementation.
        /// </summary>
        public ISDFActorMOC CalculateActorMOC(DeviceCharacteristics device, CompileCancellationToken cancellationToken)
        {
            // The Tcl query is skipped here, so Implementation and BlockRamStages keep their
            // current values.
            if (UseFloatingPointBehavioralSimulation)
            {
                // Floating point IP do not have exact timing, we settle with an case that will hold for this FFT IP
                return new SDFActorMOC(1, 1);
            }

            // The helper is rebuilt for this device on every call, before querying.
            UpdateFftNodeHelper(device);
            var tclTaskHelper = NodeHelper.TclTaskHelper;
            // Results are keyed by the helper's CacheKey, so nodes with equal keys share one
            // result.
            var results = _tclResultCache.GetResult<FFTUpdateTaskResults>(tclTaskHelper, cancellationToken);

            Implementation = results.Implementation;
            BlockRamStages = results.BlockRamStages;

            // Example: TransformLatency 100, N 64, prefix 16. Then latency is 104 and radix4Width
            // is 68. radix4DeclaredWidth is 120. The array width is 84 for radix_4_burst_io and
            // 120 otherwise.
            int latency = results.TransformLatency + 1 + 3;
            int radix4Width = TransformLength + 1 + 3;

            int radix4DeclaredWidth = latency + CyclicPrefixLength;

            int radix4ArrayDeclaredWidth = Implementation == Implementation.radix_4_burst_io
                ? radix4Width + CyclicPrefixLength
                : radix4DeclaredWidth;

            return new SDFActorMOC(radix4DeclaredWidth, radix4ArrayDeclaredWidth);
        }

        #endregion

        /// <summary>
        /// Creates the diagram representing the Xilinx IP.  You can choose to delegate this responsiblity
        /// to the node helper if the version of the Xilinx component requires that the diagram look different
        /// from the one the core would use if targeting a different version.
        /// </summary>
        public override Task<DfirRoot> CreateXilinxIPActorDiagramAsync(DspDiagramCompileInfo compileInfo)
        {
            return NodeHelper.CreateXilinxIPActorDiagramAsync(compileInfo);
        }

        /// <summary>
        /// Gets the N value for the transform length.
        /// </summary>
        public int TransformN
        {
            // This is log2 of the length, truncated. For example, 1024 gives 10.
            get { return (int) Math.Log(TransformLength, 2); }
        }

        /// <inheritdoc/>
        public DynamicCluster Configuration
        {
            get
            {
                // Built on first access from the values at that time, and reused afterward.
                if (_configurationCluster == null)
                {
                    bool useFloat = InputTypeSourceLevel.IsFloatingPoint();
                    int nfft = TransformN;
                    int architecture = 0;
                    int direction = Forward ? 1 : 0;
                    bool shift = Shift;
                    // Floating point uses 32 and 24. Fixed point uses the Xilinx-level size and
                    // size+2, so 16 bits gives 16 and 18.
                    int inputWordLength = InputTypeSourceLevel.IsFloatingPoint()
                        ? 32
                        : InputTypeXilinxLevel.GetSizeOfTypeInBits();
                    int phaseFactorWordLength = InputTypeSourceLevel.IsFloatingPoint()
                        ? 24
                        : InputTypeXilinxLevel.GetSizeOfTypeInBits() + 2;

                    // Any Implementation not listed here leaves architecture at 0.
                    switch (Implementation)
                    {
                        case Implementation.radix_4_burst_io:
                            architecture = 1;
                            break;
                        case Implementation.radix_2_burst_io:
                            architecture = 2;
                            break;
                        case Implementation.pipelined_streaming_io:
                            architecture = 3;
                            break;
                        case Implementation.radix_2_lite_burst_io:
                            architecture = 4;
                            break;
                    }

                    _configurationCluster = new DynamicCluster(new[]
                    {
                        "UseFloat",
                        "NFFT",
                        "ImplementationArchitecture",
                        "InputWordLength",
                        "PhaseFactorWordLength",
                        "Direction",
                        "Shift"
                    })
                    {
                        // Indexes 0 to 6 follow the order of the names above, so keep the two
                        // lists aligned.
                        [0] = useFloat,
                        [1] = nfft,
                        [2] = architecture,
                        [3] = inputWordLength,
                        [4] = phaseFactorWordLength,
                        [5] = direction,
                        [6] = shift
                    };
                }

                return _configurationCluster;
            }
        }

        /// <summary>
        /// This methods must be called when the target we're compiling for
        /// changes.
        /// </summary>
        /// <param name="device">The target we're compiling for.</param>
        private void UpdateFftNodeHelper(DeviceCharacteristics device)
        {
            // Replaces any existing helper. Call this again whenever the target device changes.
            NodeHelper = FFTNodeHelper.Create(device, this);
        }

        private DynamicCluster _configurationCluster;

        internal virtual void UpdateFftNodeHelperForTest(DeviceCharacteristics device)
        {
            UpdateFftNodeHelper(device);
        }

        /// <summary>
        /// Gets the node helper.
        /// </summary>
        public FFTNodeHelper FFTNodeHelper
        {
            get
            {
                return NodeHelper;
            }
        }

        /// <summary>
        /// Key Operators of this node returned by
        /// <see cref="IFixedPointOperationInformation.GetKeyFixedPointDataTypeInformation" />.
        /// This node performs multiply and add operations.
        /// </summary>
        public ConfigurableTerminalOperatorClass OperatorClass
        {
            get
            {
                return ConfigurableTerminalOperatorClass.MultiplyAdd;
            }
        }

        /// <summary>
        /// This is always true because we can never guarantee that the data type is not in use.
        /// </summary>
        public bool IsConfigurable
        {
            get
            {
                return true;
            }
        }

    }
}
