using System;
using System.Linq;
using System.Numerics;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Fpga;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.ContextualHelp;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.CoreGen.Support;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using ISimpleMessageInfo = NationalInstruments.DataTypes.ISimpleMessageInfo;
using MessageSeverity = NationalInstruments.SourceModel.MessageSeverity;
using NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.DDS.Interfaces;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.DDS
{
    /// <summary>
    /// The DFIR node type for DDS nodes.
    /// </summary>
    public class DDSNode : XilinxIPNode, IFixedPointOperationInformation, IDeferredSDFActorMOC
    {
        /// <summary>
        /// The Xilinx IP Core type id string for a DDS core.
        /// </summary>
        public const string CoreTypeId = "DDS";

        /// <summary>
        /// Default output is 16 bits wide: signed, 2 bits left of the binary point and 14 right of
        /// it (GetLeft 2, GetRight 14). The same shape is enforced for any desired fixed-point type
        /// below.
        /// </summary>
        private readonly ValriTor _defaultFixedPointOutputType = PFTypes.Factory.MakeFixedPoint(true, 2, 14);

        private readonly ITclResultCache _tclResultCache;

        private ValriTor _outputType;

        private DynamicCluster _configurationCluster;

        /// <summary>
        ///     Gets the VHDL component name of this core.
        /// </summary>
        public string ComponentName { get; }

        /// <summary>
        ///     Tells if the phase increment is specified as a constant value
        /// .
        /// </summary>
        public bool IsPhaseIncrementConstant { get; }

        /// <summary>
        ///     Gets the value of the phase increment the user specified in their source code, scaled to fit within the range of
        ///     the data type.
        /// </summary>
        public double PhaseIncrement { get; }

        /// <summary>
        ///     Gets the value of the phase offset the user specified in their source code, scaled to fit within the range of the
        ///     data type.
        /// </summary>
        public double PhaseOffset { get; }

        /// <summary>
        ///     Gets the value of the phase offset adjusted.
        /// </summary>
        public double PhaseOffsetAdjusted
        {
            get
            {
                // The adjustment applies only to a constant increment, whose node has no phase
                // input. Example: offset 0.5 and increment 0.3 give 0.5 - 0.6 = -0.1.
                if (IsPhaseIncrementConstant)
                {
                    // We adjust the phase offset if PI is constant.
                    double adjustedPhaseoffset = PhaseOffset - PhaseIncrement * 2;
                    // The result is wrapped modulo 2 into [-1, 1]. Example: offset -0.9 and
                    // increment 0.2 give -1.3, which becomes 0.7.
                    adjustedPhaseoffset = adjustedPhaseoffset > 1 ? adjustedPhaseoffset - 2 * Math.Ceiling((adjustedPhaseoffset - 1) / 2) : adjustedPhaseoffset;
                    adjustedPhaseoffset = adjustedPhaseoffset < -1 ? adjustedPhaseoffset + 2 * Math.Ceiling((-1 - adjustedPhaseoffset) / 2) : adjustedPhaseoffset;
                    return adjustedPhaseoffset;
                }
                else
                {
                    return PhaseOffset;
                }
            }
        }

        /// <summary>
        ///     Gets the value of the phase offset adjusted and quantized.
        /// </summary>
        public double PhaseOffsetAdjustedQuantized
        {
            get
            {
                // The cast to long truncates toward zero. Example with 3 fractional bits: 0.3 * 8
                // = 2.4 gives 2, so 0.25. For -0.3 the result is -0.25, not -0.375.
                return (long)(PhaseOffsetAdjusted * Math.Pow(2, InternalPhaseOffsetType.GetRight())) * Math.Pow(2, -InternalPhaseOffsetType.GetRight());
            }
        }

        /// <summary>
        ///     Gets the value of the phase increment quantized.
        /// </summary>
        public double PhaseIncrementQuantized
        {
            get
            {
                // Truncates toward zero to PhaseWidth fractional bits, the right side of
                // InternalPhaseIncrementType.
                return (long)(PhaseIncrement * Math.Pow(2, InternalPhaseIncrementType.GetRight())) * Math.Pow(2, -InternalPhaseIncrementType.GetRight());
            }
        }

        /// <summary>
        ///     Gets the noise shaping mode.  Behavioral simulation based on Xilinx IP.
        /// </summary>
        public NoiseShapingMode NoiseShapingMode
        {
            get
            {
                // OutputWidth asserts a fixed-point output, so read this only for fixed-point
                // configurations. Example: phase 16 and output 16 give dithering. Phase 24 and
                // output 20 give Taylor. Any width of 12 or less gives None.
                var byteAddrWidth = PhaseWidth;
                var outWidth = OutputWidth;

                if (byteAddrWidth <= 12 || outWidth <= 12)
                {
                    return NoiseShapingMode.None;
                }
                // Both tests must hold: output at most 18 bits and at most two bits wider than the
                // phase.
                if (outWidth <= 18 && outWidth <= byteAddrWidth + 2)
                {
                    return NoiseShapingMode.Phase_Dithering;
                }
                return NoiseShapingMode.Taylor_Series_Corrected;
            }
        }

        /// <summary>
        ///     Gets the frequency resolution the user specified in their source code, adjusted to the design clock of the
        ///     cofiguration's default device.
        /// </summary>
        public double FrequencyResolution { get; }

        /// <summary>
        ///     Gets the width of the phase column in bits.
        /// </summary>
        public uint PhaseWidth { get; }

        /// <summary>
        ///     Gets the width of the output field in bits.
        /// </summary>
        public uint OutputWidth
        {
            get
            {
                // A floating-point output has no bit width that fits this core.
                Log.Assert(1069661473, _outputType.IsAnyFixedPoint(), "Callers should only query DDS OutputWidth for fixed-point configurations.");
                return (uint)_outputType.GetSizeOfTypeInBits();
            }
        }

        /// <summary>
        ///     Gets the type of the <see cref="Sin" /> and <see cref="Cos" /> output terminals.
        /// </summary>
        public ValriTor OutputType
        {
            get { return _outputType; }
        }

        /// <summary>
        /// Gets the internal type of the phase increment
        /// </summary>
        public ValriTor InternalPhaseIncrementType { get; }
        /// <summary>
        /// Gets the internal type of the phase offset
        /// </summary>
        public ValriTor InternalPhaseOffsetType { get; }

        /// <summary>
        ///     Gets the input phase terminal.
        /// </summary>
        /// <value>The phase in terminal.</value>
        public Terminal PhaseIn
        {
            // A constant increment has no input terminal, so the layout is [Sin, Cos]. Otherwise
            // it is [PhaseIn, Sin, Cos]. PhaseIn returns null in the constant case, so callers
            // must check it.
            get { return IsPhaseIncrementConstant ? null : Terminals[0]; }
        }

        /// <summary>
        ///     Gets the output sine terminal.
        /// </summary>
        /// <value>The output sine terminal.</value>
        public Terminal Sin
        {
            get { return IsPhaseIncrementConstant ? Terminals[0] : Terminals[1]; }
        }

        /// <summary>
        ///     Gets the output cosine terminal.
        /// </summary>
        /// <value>The Cos terminal.</value>
        public Terminal Cos
        {
            get { return IsPhaseIncrementConstant ? Terminals[1] : Terminals[2]; }
        }

        /// <summary>
        /// Determines whether or not to use the floating-point behavioral implementation
        /// </summary>
        public bool UseFloatingPointBehavioralImplementation
        {
            get
            {
                // PhaseIn is null for a constant increment, so only the output type decides in
                // that case.
                return OutputType.IsFloatingPoint()
                ||  (PhaseIn != null && PhaseIn.DataType.IsFloatingPoint()); //Don't use the Xilinx IP if phase increment is floating point
            }
        }

        /// <summary>
        /// Creates a new node in the specified diagram.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="source">The source.</param>
        /// <returns>The new <see cref="DDSNode"/>.</returns>
        public static DDSNode Create(Diagram diagram, IXilinxDDS source)
        {
            return new DDSNode(diagram, source);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DDSNode"/> class.
        /// </summary>
        public DDSNode(Diagram diagram, IXilinxDDS model)
            : base(
                diagram,
                model.IsPhaseIncrementConstant ? 0u : 1u,  //DDS core's with constant Phase Increments do not have a phase in terminal.
                2u)
        {
            // Every field must be set before UpdateDdsNodeHelper, because the helper is built from
            // this node.
            _tclResultCache = model.TclResultCache;
            IsPhaseIncrementConstant = model.IsPhaseIncrementConstant;
            PhaseIncrement = model.PhaseIncrement.Value;
            FrequencyResolution = CalculateXcoFrequencyResolution(model.DesignClockFrequency, model.FrequencyResolution.Value);
            PhaseWidth = model.PhaseWidth;
            // Both internal types are PhaseWidth bits wide. The increment has all bits right of
            // the binary point, and the offset keeps one bit on the left.
            InternalPhaseIncrementType = PFTypes.Factory.MakeFixedPoint(true, 0, (short)PhaseWidth);
            InternalPhaseOffsetType = PFTypes.Factory.MakeFixedPoint(true, 1, (short)(PhaseWidth - 1));
            PhaseOffset = model.PhaseOffset.Value;
            _outputType = _defaultFixedPointOutputType;
            ComponentName = BuildVHDLComponentName(CoreTypeId);
            // A fixed default device is used until CalculateActorMOC supplies the real one.
            UpdateDdsNodeHelper(DeviceCharacteristics.Create7975Device());
        }

        private void UpdateDdsNodeHelper(DeviceCharacteristics device)
        {
            DDSNodeHelper = DDSNodeHelper.Create(device, this);
        }

        internal void UpdateDdsNodeHelperForTest(DeviceCharacteristics device)
        {
            UpdateDdsNodeHelper(device);
        }

        /// <summary>
        /// Gets the helper that builds the actor diagram for this node.
        /// </summary>
        public DDSNodeHelper DDSNodeHelper { get; private set; }

        /// <summary>
        /// Creates a new DDSNode diagram which is a copy of the specified Node.
        /// </summary>
        /// <param name="newParentDiagram">The parent diagram.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="copyInfo">The copy info class used to describe the copy operation.</param>
        private DDSNode(Diagram newParentDiagram, DDSNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            _tclResultCache = nodeToCopy._tclResultCache;
            IsPhaseIncrementConstant = nodeToCopy.IsPhaseIncrementConstant;
            PhaseIncrement = nodeToCopy.PhaseIncrement;
            PhaseOffset = nodeToCopy.PhaseOffset;
            FrequencyResolution = nodeToCopy.FrequencyResolution;
            PhaseWidth = nodeToCopy.PhaseWidth;
            InternalPhaseIncrementType = nodeToCopy.InternalPhaseIncrementType;
            InternalPhaseOffsetType = nodeToCopy.InternalPhaseOffsetType;
            _outputType = nodeToCopy._outputType;
            ComponentName = BuildVHDLComponentName(CoreTypeId);
            // A copy keeps the source node's current device instead of returning to the default.
            UpdateDdsNodeHelper(nodeToCopy.DDSNodeHelper.Device);
        }

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new DDSNode((Diagram)newParentNode, this, copyInfo);
        }

        public ISDFActorMOC CalculateActorMOC(DeviceCharacteristics device, CompileCancellationToken cancellationToken)
        {
            // A floating-point output runs the behavioral implementation, so the rate is 1:1 and
            // no Tcl query is made.
            if (!_outputType.IsAnyFixedPoint())
            {
                return new SDFActorMOC(1, 1);
            }
            else
            {
                // This replaces DDSNodeHelper as a side effect, so later diagram creation uses
                // this device.
                UpdateDdsNodeHelper(device);

                DDSTclTaskHelper tclHelper = DDSNodeHelper.TclTaskHelper;
                // Latency comes from the shared Tcl result cache, keyed by the helper's task.
                // Cancellation is passed through.
                var tclResults = _tclResultCache.GetResult<DDSUpdateTaskResults>(tclHelper, cancellationToken);

                return new SDFActorMOC(tclResults.Latency + 1, 1); // +1 accounts for the latency from the Core Latency adapter attached to this block.
            }
        }

        public override async Task<DfirRoot> CreateXilinxIPActorDiagramAsync(DspDiagramCompileInfo compileInfo)
        {
            return await this.DDSNodeHelper.CreateXilinxIPActorDiagramAsync(compileInfo);
        }

        /// <summary>
        /// Computes the result type of every terminal.
        /// </summary>
        /// <param name="node">The node for which to compute types.</param>
        /// <param name="typePropagationAccessor">
        /// Object that allows the program to compute the result type of the other terminals, and alter the order in which types are computed.
        /// </param>
        /// <param name="cancellationToken">Provides information about canceling the current operation</param>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            ValriTor outputType;
            ValriTor phaseIncrementType;
            // Each branch chooses the increment type and output type together, so they always
            // match before desired types are applied.
            bool isFpgaTarget = UseFpgaTypeRules(typePropagationAccessor.Target);
            if (isFpgaTarget)
            {
                // If FPGA, always use fixed-point type rules
                outputType = _defaultFixedPointOutputType;
                phaseIncrementType = InternalPhaseIncrementType;
            }
            else
            {
                // allow the phase input terminal to inform us how we should assign types to our outputs
                if (PhaseIn?.ConnectedTerminal != null && PhaseIn.ConnectedTerminal.DataType.IsAnyFixedPoint())
                {
                    phaseIncrementType = InternalPhaseIncrementType;
                    outputType = _defaultFixedPointOutputType;
                }
                else
                {
                    phaseIncrementType = PFTypes.Double;
                    outputType = PFTypes.Double;
                }
            }

            if (PhaseIn != null && SemanticAnalysisTools.TestRequiredTerminalConnected(PhaseIn))
            {
                // Run validator on phase increment input terminal
                ISimpleMessageInfo maybeMessage;
                // Only a wired, required input is validated. The error breaks the wire on PhaseIn
                // and adds the wired type as an attribute.
                XilinxDDS.InputTypeValidatorCore(PhaseWidth, PhaseIn.ConnectedTerminal.DataType, out maybeMessage);
                if (maybeMessage != null)
                {
                    var message = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking, maybeMessage.Descriptor);
                    foreach (var attribute in maybeMessage.Attributes)
                    {
                        message.AddAttribute(attribute.Item1, attribute.Item2);
                    }
                    message.AddAttribute("WiredType", PhaseIn.ConnectedTerminal.DataType);

                    DfirMessageHelper.SetDfirMessage(PhaseIn, message);
                }
            }

            // An explicit desired type on Sin wins over output limits. Limits are used only when
            // no type is desired.
            ValriTor outputTypeFromDesire = Sin.GetDesiredTypeOrUnset();
            FixedPointOutputLimits typeLimits = Sin.GetDesiredOutputLimits();
            
            // Use output limits (if present and valid) to determine desired output type
            if (outputTypeFromDesire.IsUnset() && typeLimits != null)
            {
                int maxWordlength = typeLimits.WordLengthLimitOffset;
                // Example: a limit of 18 gives signed, 2 left and 16 right. A limit of zero or
                // less gives the 16-bit default.
                outputTypeFromDesire = (maxWordlength > 0) ? PFTypes.Factory.MakeFixedPoint(true, 2, (short)(maxWordlength - 2)) : _defaultFixedPointOutputType;
            }

            // Prefer using the desired type from the output terminal if it's set -
            //  otherwise use default  type
            if (outputTypeFromDesire.IsUnset())
            {
                _outputType = outputType;
            }
            else
            {
                // DDS/CORDIC only supports ranges [-PI, PI] or [-1,1]
                if(outputTypeFromDesire.IsAnyFixedPoint() && ((outputTypeFromDesire.GetLeft() != 2) || outputTypeFromDesire.GetRight() != (outputTypeFromDesire.GetSizeOfTypeInBits() - 2)))
                {
                    outputTypeFromDesire = _defaultFixedPointOutputType;
                }
                _outputType = outputTypeFromDesire;
                // if we have a floating point desired type, we also need to make the phase increment double
                if (outputTypeFromDesire.IsFloatingPoint())
                {
                    phaseIncrementType = PFTypes.Double;
                }
            }

            if (PhaseIn != null)
            {
                // There is no input to type when the increment is constant.
                PhaseIn.DataType = phaseIncrementType;
            }
            // Sin and Cos always share one type.
            Sin.DataType = Cos.DataType = _outputType;

            return AsyncHelpers.CompletedTask;
        }

        private static double CalculateXcoFrequencyResolution(double designClockFrequency, double freqResolution)
        {
            //Here we redo what was done in XilinxDDS.CalculateXcoFrequencyResolution(). We need to use the device's native Design Clock
            //   rather than the one DSPDC gave us in XilinxDDS.SetupDds()
            double adjustedClockTicksForFrequencyResolution = designClockFrequency / freqResolution;
            // Example: a clock of 200 and a resolution of 0.5 give 400 ticks, so the result is 100
            // / 400 = 0.25.
            return 100 / adjustedClockTicksForFrequencyResolution;
        }

        /// <summary>
        /// Gets the configuration cluster describing this core.
        /// </summary>
        public DynamicCluster Configuration
        {
            get
            {
                // Built once on first read and reused, so it reflects OutputWidth and the noise
                // mode at that moment. The read also requires a fixed-point output.
                if (_configurationCluster == null)
                {
                    _configurationCluster = new DynamicCluster(new[] { "PhaseWidth", "OutputWidth", "NoiseShapingMode" });
                    _configurationCluster[0] = PhaseWidth;
                    _configurationCluster[1] = OutputWidth;
                    // Mode codes stored in the cluster: 0 is None, 1 is Phase_Dithering, 2 is
                    // Taylor_Series_Corrected.
                    switch (NoiseShapingMode)
                    {
                        case NoiseShapingMode.Phase_Dithering:
                            _configurationCluster[2] = 1u;
                            break;
                        case NoiseShapingMode.Taylor_Series_Corrected:
                            _configurationCluster[2] = 2u;
                            break;
                        default:
                            _configurationCluster[2] = 0u;
                            break;
                    }
                }
                return _configurationCluster;
            }
        }

        /// <summary>
        /// Gets the operator class of this node.
        /// </summary>
        public ConfigurableTerminalOperatorClass OperatorClass
        {
            get { return ConfigurableTerminalOperatorClass.Trigonometric; }
        }

        /// <summary>
        /// Gets whether this node is configurable.
        /// </summary>
        public bool IsConfigurable
        {
            get { return true; }
        }
    }
}
