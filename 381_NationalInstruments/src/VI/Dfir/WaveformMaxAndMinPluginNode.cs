/*
 * Defines a dataflow node that takes the elementwise max and min of a double analog waveform and a
 * numeric threshold, returning two waveforms. Type propagation works out which input carries the
 * waveform. It then types the other input as the waveform's sample type, and both outputs as the
 * waveform type. Decomposition replaces the node with a property read of the waveform's Y array, a
 * MaxAndMinPrimitive, and two property writes. The writes put the primitive's results back into
 * waveforms. Decomposition depends on the types that propagation left on the terminals.
 */
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Joins the "NI:MaxAndMin" overload group, so it can stand in for the plain max-and-min node
    /// when a waveform is wired.
    /// </summary>
    public class WaveformMaxAndMinPluginNode : PluginNode, IOverloadGroup
    {
        /// <summary>
        /// These names are the keys that DecomposeAsync uses to map this node's terminals onto the
        /// terminals of the nodes that replace it.
        /// </summary>
        public const string MinTerminalId = "min(x,y)";
        public const string MaxTerminalId = "max(x,y)";
        public const string YTerminalId = "y";
        public const string XTerminalId = "x";

        /// <summary>
        /// The indices follow the order of the terminal list built in Create: min, max, y, x. They
        /// do not follow the on-screen SideIndex, where max sits above min and x above y.
        /// </summary>
        public Terminal MinTerminal { get { return Terminals[0]; } }
        public Terminal MaxTerminal { get { return Terminals[1]; } }
        public Terminal YTerminal { get { return Terminals[2]; } }
        public Terminal XTerminal { get { return Terminals[3]; } }

        private WaveformMaxAndMinPluginNode(Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        private WaveformMaxAndMinPluginNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Every terminal defaults to a double analog waveform except x, which defaults to a scalar
        /// double. DoTypePropagationAsync may retype them to whichever input actually holds the
        /// waveform.
        /// </summary>
        public static WaveformMaxAndMinPluginNode Create(Diagram diagram)
        {
            // Define terminals.
            var terminalInfo = new PluginNodeTerminalInfo(new[]
            {
                new CommonPluginNodeTerminalInfo
                {
                    Name = MinTerminalId,
                    Direction = Direction.Output,
                    DataType = PFTypes.DoubleAnalogWaveform,
                    SideIndex = new SideIndex(TerminalSide.Right, 1)
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = MaxTerminalId,
                    Direction = Direction.Output,
                    DataType = PFTypes.DoubleAnalogWaveform,
                    SideIndex = new SideIndex(TerminalSide.Right, 0)
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = YTerminalId,
                    Direction = Direction.Input,
                    DataType = PFTypes.DoubleAnalogWaveform,
                    SideIndex = new SideIndex(TerminalSide.Left, 1)
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = XTerminalId,
                    Direction = Direction.Input,
                    DataType = PFTypes.Double,
                    SideIndex = new SideIndex(TerminalSide.Left, 0)
                }
            });

            return new WaveformMaxAndMinPluginNode(diagram, terminalInfo);
        }

        /// <summary>
        /// Uses the copy constructor so the copy keeps this node's terminal layout.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new WaveformMaxAndMinPluginNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Accepts only real-valued analog waveforms, because the threshold is typed from the
        /// sample type and complex samples are not handled.
        /// </summary>
        private bool IsNonComplexAnalogWaveform(Terminal terminal)
        {
            var type = terminal.DataType;
            return type.IsAnalogWaveform() && !type.IsComplexAnalogWaveform();
        }

        /// <summary>
        /// Reports an error for each unconnected input, but still tries to type the rest so that
        /// partial wiring shows useful types.
        /// </summary>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Both inputs are required.
            SemanticAnalysisTools.TestRequiredTerminalConnected(XTerminal);
            SemanticAnalysisTools.TestRequiredTerminalConnected(YTerminal);

            // Pull in any connected input types just to be safe.
            SemanticAnalysisTools.PullInputTypes(this);

            // If neither input is connected, we won't do any type propagation.
            if (!YTerminal.IsConnected && !XTerminal.IsConnected)
            {
                this.SetTerminalTypes();
                return AsyncHelpers.CompletedTask;
            }

            // Figure out which terminal is the waveform and which is the threshold.
            Terminal waveformTerminal;
            Terminal thresholdTerminal;

            // Y wins whenever it is a connected real waveform, or whenever X is not one. For
            // example, X = waveform and Y = double picks X. If both are waveforms, Y is picked. If
            // neither is, Y is picked and the next check falls back to SetTerminalTypes.
            if ((YTerminal.IsConnected && IsNonComplexAnalogWaveform(YTerminal)) || !(XTerminal.IsConnected && IsNonComplexAnalogWaveform(XTerminal)))
            {
                waveformTerminal = YTerminal;
                thresholdTerminal = XTerminal;
            }
            else
            {
                waveformTerminal = XTerminal;
                thresholdTerminal = YTerminal;
            }

            // If the "waveform" is not available, we won't do any type propagation.
            if (!(waveformTerminal.IsConnected && IsNonComplexAnalogWaveform(waveformTerminal)))
            {
                this.SetTerminalTypes();
                return AsyncHelpers.CompletedTask;
            }

            // At this point, we meet the requirements for type propagation from the waveform to the threshold.
            var originalType = thresholdTerminal.DataType;
            // An unconnected threshold counts as rank 0, so it is typed as a scalar sample.
            var rank = thresholdTerminal.IsConnected ? thresholdTerminal.DataType.GetRankIfArray() : 0;

            if (thresholdTerminal.IsConnected)
            {
                // A connected threshold must be a real numeric scalar or 1D array. A 2D array, a
                // complex value or a non-numeric value leaves the default terminal types in place.
                if (!originalType.GetElementTypeIfArray().IsNumeric() || originalType.GetElementTypeIfArray().IsComplex() || rank > 1)
                {
                    this.SetTerminalTypes();
                    return AsyncHelpers.CompletedTask;
                }
            }

            // The threshold takes the waveform's sample type, while both outputs take the full
            // waveform type. For example, a double waveform with a double threshold gives a double
            // threshold and double-waveform outputs.
            thresholdTerminal.DataType = waveformTerminal.DataType.GetElementTypeIfArray().GetAnalogWaveformSampleType();
            MinTerminal.DataType = waveformTerminal.DataType;
            MaxTerminal.DataType = waveformTerminal.DataType;

            // This keeps a 1D threshold array as an array of the sample type instead of collapsing
            // it to a scalar.
            if (rank == 1)
            {
                thresholdTerminal.DataType = thresholdTerminal.DataType.MakeArray(rank);
            }

            return AsyncHelpers.CompletedTask;
        }

        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.Structural;
        }

        /// <summary>
        /// Builds one result waveform by writing the primitive's output into Y, on top of the
        /// instance flowing out of the read node.
        /// </summary>
        private PropertyNode BuildWaveform(Diagram diagram, Terminal maxAndMinInstanceOutTerminal, PropertyNode getWaveformElement)
        {
            // The waveform may or may not take a dt input. We will omit the dt input and let the
            // default value prevail. In this way, both cases will still work.
            var setWaveformComponents = PropertyNode.Create(diagram, PFTypes.DoubleAnalogWaveform);
            // Pulling the instance type from the wire lets the written waveform follow the actual
            // input waveform type, not the default double waveform.
            setWaveformComponents.PullInstanceTypeFromConnectedTerminal = true;
            setWaveformComponents.AddPropertyItem(NIFieldAccessPolicies.Write, PFTypes.DoubleArray1D, "Y");
            var setWaveformComponentsYTerminal = setWaveformComponents.PropertyItems[0].Terminal;
            WiringHelpers.WireTogether(maxAndMinInstanceOutTerminal, setWaveformComponentsYTerminal);
            // Chaining from the read node's instance output carries over the input waveform's
            // other components unchanged, so only Y differs.
            WiringHelpers.WireTogether(getWaveformElement.InstanceOutTerminal, setWaveformComponents.InstanceInTerminal);
            return setWaveformComponents;
        }

        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // When neither output is wired, no replacement nodes are produced at all.
            if (!MinTerminal.IsConnected && !MaxTerminal.IsConnected)
            {
                return AsyncHelpers.CompletedTask;
            }

            // Determine which input is the waveform.
            Terminal waveformTerminal;
            Terminal constantTerminal;

            // This relies on type propagation having left an analog waveform type on the waveform
            // input. It re-checks only Y's type, not whether Y is connected or complex.
            if (YTerminal.DataType.IsAnalogWaveform())
            {
                constantTerminal = XTerminal;
                waveformTerminal = YTerminal;
            }
            else
            {
                waveformTerminal = XTerminal;
                constantTerminal = YTerminal;
            }

            // First, get the waveform components. We add required access
            // to ensure the compiler doesn't include any unwanted fields.
            var getWaveformComponents = PropertyNode.Create(diagram, PFTypes.DoubleAnalogWaveform);
            // The read node's type follows the connected waveform, as in BuildWaveform.
            getWaveformComponents.PullInstanceTypeFromConnectedTerminal = true;
            getWaveformComponents.AddPropertyItem(NIFieldAccessPolicies.Read, PFTypes.DoubleArray1D, "Y");
            var getWaveformComponentYTerminal = getWaveformComponents.PropertyItems[0].Terminal;

            // Now create the prototype which we will replace.
            var applyMaxAndMin = MaxAndMinPrimitive.Create(diagram);

            // Wire the Y of the waveforms together.
            WiringHelpers.WireTogether(getWaveformComponentYTerminal, applyMaxAndMin.YTerminal);

            // Build the new waveforms.
            var maxWaveform = BuildWaveform(diagram, applyMaxAndMin.MaxTerminal, getWaveformComponents);
            // Both result waveforms branch from the same read node's instance output, so each
            // starts from the original input waveform.
            var minWaveform = BuildWaveform(diagram, applyMaxAndMin.MinTerminal, getWaveformComponents);

            // Each input and output of this node is bound by name to its replacement. The
            // threshold goes to the primitive's X even when it was wired to this node's Y.
            terminalAssociator.AssociateTerminalByName(constantTerminal.Name, applyMaxAndMin.XTerminal);
            terminalAssociator.AssociateTerminalByName(waveformTerminal.Name, getWaveformComponents.InstanceInTerminal);
            terminalAssociator.AssociateTerminalByName(MaxTerminal.Name, maxWaveform.InstanceOutTerminal);
            terminalAssociator.AssociateTerminalByName(MinTerminal.Name, minWaveform.InstanceOutTerminal);

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// The sub-id is this type's full name, which tells this overload apart from others in the
        /// same group.
        /// </summary>
        public string OverloadGroup => "NI:MaxAndMin";
        public string OverloadGroupSubId => typeof(WaveformMaxAndMinPluginNode).ToString();
        public Node OriginalNode { get; set; }
        /// <summary>
        /// Side-index lookup uses the default helper over this node's terminal list.
        /// </summary>
        public SideIndex GetSideIndexFromTerminal(Terminal terminal) => OverloadHelpers.GetSideIndexFromTerminalDefault(Terminals, terminal);
    }
}
