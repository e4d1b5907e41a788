/*
 * Implements Replace Array Subset for analog waveforms by working only on the waveform's "Y"
 * sample array. During type propagation the waveform input is forced to an analog waveform, and
 * the subarray input takes one of three types: a whole waveform, a 1-D sample array or a single
 * sample. The output keeps the input's type. Decomposition is early and builds a chain of nodes: a
 * property node reads "Y", a standard ReplaceArraySubsetNode replaces the samples, and a second
 * property node writes "Y" back into the original waveform instance. A subarray that is itself a
 * waveform gets its own "Y" reader. If the output is unwired, nothing is built.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.VI.Dfir
{
    internal class WaveformReplaceArraySubsetPluginNode : PluginNode, IOverloadGroup
    {
        public const string ArrayTerminalId = "waveform";
        public const string IndexTerminalId = "index";
        public const string SubarrayTerminalId = "waveform_subarray";
        public const string OutputArrayTerminalId = "output_waveform";

        /// <summary>
        /// The accessors below read Terminals by position 0 to 3, in the order of this list:
        /// waveform, output, index, subarray. Reordering the entries would change which terminal
        /// each accessor returns.
        /// </summary>
        private static readonly List<CommonPluginNodeTerminalInfo> _sourceInfo = new List<CommonPluginNodeTerminalInfo>
        {
            new CommonPluginNodeTerminalInfo
            {
                Name = ArrayTerminalId,
                Direction = Direction.Input,
                DataType = PFTypes.DoubleAnalogWaveform,
                SideIndex = new SideIndex(TerminalSide.Top, 0)
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = OutputArrayTerminalId,
                Direction = Direction.Output,
                DataType = PFTypes.DoubleAnalogWaveform,
                SideIndex = new SideIndex(TerminalSide.Bottom, 0)
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = IndexTerminalId,
                Direction = Direction.Input,
                DataType = PFTypes.Int32,
                SideIndex = new SideIndex(TerminalSide.Top, 1)
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = SubarrayTerminalId,
                Direction = Direction.Input,
                //default to double but change to whatever is appropriate in  DoTypePropagation
                DataType = PFTypes.DoubleAnalogWaveform,
                SideIndex = new SideIndex(TerminalSide.Top, 2)
            }
        };

        public Terminal ArrayTerminal { get { return Terminals[0]; } }

        public Terminal OutputArrayTerminal { get { return Terminals[1]; } }

        public Terminal IndexTerminal { get { return Terminals[2]; } }

        public Terminal SubarrayTerminal { get { return Terminals[3]; } }

        private WaveformReplaceArraySubsetPluginNode(Node parentNode, PluginNodeTerminalInfo terminalInfo) :
            base(parentNode, terminalInfo) { }

        // Constructor needed for copy and paste functionality.
        private WaveformReplaceArraySubsetPluginNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo) { }

        public static WaveformReplaceArraySubsetPluginNode Create(Diagram diagram)
        {
            // A new PluginNodeTerminalInfo is created from the shared static list for each node.
            var sourceInfo = new PluginNodeTerminalInfo(_sourceInfo);
            return new WaveformReplaceArraySubsetPluginNode(diagram, sourceInfo);
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy constructor takes the node being copied, so the copy is built from that
            // node rather than from fresh terminal data.
            return new WaveformReplaceArraySubsetPluginNode(newParentNode, this, copyInfo);
        }

        public override Task DoTypePropagationAsync(Node node, NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            // Both the waveform and the subarray inputs are checked as required; the index input
            // is not.
            SemanticAnalysisTools.TestRequiredTerminalConnected(ArrayTerminal);
            SemanticAnalysisTools.TestRequiredTerminalConnected(SubarrayTerminal);
            // Input types are pulled from the wires first, so the checks below see the connected
            // types.
            node.PullInputTypes();
            
            // Any input that is not an analog waveform is replaced by the double analog waveform
            // type.
            if (!ArrayTerminal.DataType.IsAnalogWaveform())
            {
                ArrayTerminal.DataType = PFTypes.DoubleAnalogWaveform;
            }
            IndexTerminal.DataType = PFTypes.Int32;
            // The subarray type follows what is wired in. A waveform keeps the array input's
            // waveform type; any other array becomes a 1-D array of samples; anything else becomes
            // a single sample.
            if (SubarrayTerminal.DataType.IsAnalogWaveform())
            {
                //this should perhaps arguably be ScalarIndexing but that gets
                //weird with the scalar to 1D array auto coercion so leaving for now
                SubarrayTerminal.DataType = ArrayTerminal.DataType;
            }
            else if (SubarrayTerminal.DataType.IsArray())
            {
                // For a double analog waveform input, the sample type is double, so the subarray
                // becomes a 1-D double array.
                SubarrayTerminal.DataType = ArrayTerminal.DataType.GetAnalogWaveformSampleType().MakeArray(1);
            }
            else
            {
                SubarrayTerminal.DataType = ArrayTerminal.DataType.GetAnalogWaveformSampleType();
            }
            // The output always carries the same waveform type as the resolved input.
            OutputArrayTerminal.DataType = ArrayTerminal.DataType;

            return AsyncHelpers.CompletedTask;
        }

        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.DecomposeEarly;
        }

        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            // Without a wired output the decomposition diagram stays empty and no terminals are
            // associated.
            if (!OutputArrayTerminal.IsConnected)
            {
                //Nothing to decompose when the output is not connected
                return AsyncHelpers.CompletedTask;
            }
            /* Extract the Y waveform component */
            var propertyNode1 = PropertyNode.Create(diagram, PFTypes.DoubleAnalogWaveform);
            // The instance type follows the wired waveform, so the "Y" reader works with whatever
            // waveform type was propagated.
            propertyNode1.PullInstanceTypeFromConnectedTerminal = true;
            propertyNode1.AddPropertyItem(NIFieldAccessPolicies.Get, PFTypes.DoubleArray1D, "Y");
            var propertyNode1InstanceOutTerminal = propertyNode1.InstanceOutTerminal;
            var propertyNode1YOutTerminal = propertyNode1.PropertyItems[0].Terminal;
            /* Associate the input array terminal */
            terminalAssociator.AssociateTerminalByName(ArrayTerminal.Name, propertyNode1.InstanceInTerminal);
            /* Create the ReplaceArraySubset node that works on the Y array */
            var replaceArraySubsetNode = ReplaceArraySubsetNode.Create(diagram, numberOfIndexers: 1, numberOfIndexerDimensions: 1);
            propertyNode1YOutTerminal.WireTo(replaceArraySubsetNode.ArrayInTerminal);
            /* Associate the index terminal */
            terminalAssociator.AssociateTerminalByName(IndexTerminal.Name, replaceArraySubsetNode.GetIndexTerminal(0, 0));
            /* Handle the subarray differently if we are using WAVEFORM data type */
            if (SubarrayTerminal.DataType.IsAnalogWaveform())
            {
                /* Extract the Y waveform component */
                var propertyNode2 = PropertyNode.Create(diagram, PFTypes.DoubleAnalogWaveform);
                propertyNode2.PullInstanceTypeFromConnectedTerminal = true;
                propertyNode2.AddPropertyItem(NIFieldAccessPolicies.Get, PFTypes.DoubleArray1D, "Y");
                var propertyNode2YOutTerminal = propertyNode2.PropertyItems[0].Terminal;
                /* Associate the subarray terminal */
                terminalAssociator.AssociateTerminalByName(SubarrayTerminal.Name, propertyNode2.InstanceInTerminal);
                /* Wire the DBL array to the ReplaceArraySubset node */
                propertyNode2YOutTerminal.WireTo(replaceArraySubsetNode.GetElementTerminal(0));
            }
            else
            {
                /* Associate the subarray terminal - a generic data type will work just fine */
                terminalAssociator.AssociateTerminalByName(SubarrayTerminal.Name, replaceArraySubsetNode.GetElementTerminal(0));
            }
            /* Create the property node that sets the Y waveform component */
            var propertyNode3 = PropertyNode.Create(diagram, PFTypes.DoubleAnalogWaveform);
            propertyNode3.PullInstanceTypeFromConnectedTerminal = true;
            propertyNode3.AddPropertyItem(NIFieldAccessPolicies.Set, PFTypes.DoubleArray1D, "Y");
            /* Associate the output terminal */
            terminalAssociator.AssociateTerminalByName(OutputArrayTerminal.Name, propertyNode3.InstanceOutTerminal);
            /* Wire the Instance In to the Property Node */
            var propertyNode1InstanceInTerminal = propertyNode1InstanceOutTerminal;
            var propertyNode3InstanceInTerminal = propertyNode3.InstanceInTerminal;
            propertyNode1InstanceInTerminal.WireTo(propertyNode3InstanceInTerminal);
            /* Wire the Y Out to the Property Node Y In */
            var replaceArraySubsetNodeArrayOutTerminal = replaceArraySubsetNode.ArrayOutTerminal;
            var propertyNode3YInTerminal = propertyNode3.PropertyItems[0].Terminal;
            // The modified sample array becomes the setter's "Y" value, and the setter's instance
            // output was associated above as this node's output.
            replaceArraySubsetNodeArrayOutTerminal.WireTo(propertyNode3YInTerminal);

            return AsyncHelpers.CompletedTask;
        }

        public string OverloadGroup
        {
            get { return "NI:ReplaceArraySubset"; }
        }

        public string OverloadGroupSubId { get { return typeof(WaveformReplaceArraySubsetPluginNode).ToString(); } }

        public Node OriginalNode { get; set; }

        public SideIndex GetSideIndexFromTerminal(Terminal terminal)
        {
            // The terminal is found by name in the static list. First throws if no entry has that
            // name.
            return _sourceInfo.First(info => info.Name == terminal.Name).SideIndex;
        }
    }
}
