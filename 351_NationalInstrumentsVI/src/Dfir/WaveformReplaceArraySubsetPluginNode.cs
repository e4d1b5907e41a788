using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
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
    /// A plugin node for the Internal Use ANALOG WAVEFORM Replace Array Subset Function Object.
    /// </summary>
    internal class WaveformReplaceArraySubsetPluginNode : PluginNode, IOverloadGroup
    {
        /// <summary>
        /// Represents the ArrayIn Terminal name for Replace Array subset.
        /// </summary>
        public const string ArrayTerminalId = "waveform";

        /// <summary>
        /// Represents the IndexIn Terminal name for Replace Array subset.
        /// </summary>
        public const string IndexTerminalId = "index";

        /// <summary>
        /// Represents the Subarray Terminal name for Replace Array subset.
        /// </summary>
        public const string SubarrayTerminalId = "waveform_subarray";

        /// <summary>
        /// Represents the ArrayOut Terminal name for Replace Array subset.
        /// </summary>
        public const string OutputArrayTerminalId = "output_waveform";

        /// <summary>Gets the terminal that provides the input for the input waveform array.</summary>
        /// <value>The terminal that provides the input for the analog waveform array.</value>
        public Terminal ArrayTerminal
        {
            // Index order must match the order of the entries in _sourceInfo: 0 waveform, 1
            // output, 2 index, 3 subarray.
            get { return Terminals[0]; }
        }

        /// <summary>Gets the terminal that provides the output for the output waveform array.</summary>
        /// <value>The terminal that provides the output for the analog waveform array.</value>
        public Terminal OutputArrayTerminal
        {
            get { return Terminals[1]; }
        }

        /// <summary>Gets the terminal that provides the index at which the replacement starts.</summary>
        /// <value>The terminal that provides the index at which the replacement starts.</value>
        public Terminal IndexTerminal
        {
            get { return Terminals[2]; }
        }

        /// <summary>Gets the terminal that provides the element or subarray that replaces part of the waveform.</summary>
        /// <value>The terminal that provides the element or subarray that replaces part of the waveform.</value>
        public Terminal SubarrayTerminal
        {
            get { return Terminals[3]; }
        }

        /// <summary>
        /// List order fixes the terminal indices used by the properties above. SideIndex only sets
        /// the position on the node's left or right edge.
        /// </summary>
        private static readonly List<CommonPluginNodeTerminalInfo> _sourceInfo =
            new List<CommonPluginNodeTerminalInfo>
            {
                new CommonPluginNodeTerminalInfo
                {
                    Name = ArrayTerminalId,
                    Direction = Direction.Input,
                    DataType = SolvaNia.DoubleAnalogWaveform,
                    SideIndex = new SideIndex(TerminalSide.Left, 0)
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = OutputArrayTerminalId,
                    Direction = Direction.Output,
                    DataType = SolvaNia.DoubleAnalogWaveform,
                    SideIndex = new SideIndex(TerminalSide.Right, 0)
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = IndexTerminalId,
                    Direction = Direction.Input,
                    DataType = PFTypes.Int32,
                    SideIndex = new SideIndex(TerminalSide.Left, 1)
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = SubarrayTerminalId,
                    Direction = Direction.Input,
                    DataType = SolvaNia.DoubleAnalogWaveform,
                    SideIndex = new SideIndex(TerminalSide.Left, 2)
                }
            };

        private WaveformReplaceArraySubsetPluginNode(
            Node parentNode,
            PluginNodeTerminalInfo terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        private WaveformReplaceArraySubsetPluginNode(Node parentNode, PluginNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Create Method.
        /// </summary>
        /// <param name="diagram">Diagram the node should be owned by.</param>
        /// <returns>Created Node.</returns>
        public static WaveformReplaceArraySubsetPluginNode Create(
            Diagram diagram)
        {
            // Create the Terminal Info.
            var terminalInfo = new PluginNodeTerminalInfo(_sourceInfo);
            // Every instance is built from the same shared _sourceInfo, so terminal layout is
            // identical across nodes.
            return (new WaveformReplaceArraySubsetPluginNode(diagram, terminalInfo));
        }

        /// <summary>
        /// Called when the structure is being copied.  You should ignore the copyInfo and nestedCopyables  parameters
        /// unless you are implementing your own node copying between the same or different
        /// SourceModels.
        /// </summary>
        /// <param name="newParentNode">The new diagram.</param>
        /// <param name="copyInfo">Internal Use.</param>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy keeps the source node's terminals; OriginalNode is not copied.
            return new WaveformReplaceArraySubsetPluginNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(
            Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Both the waveform and the replacement must be wired, but the index may be left
            // unwired.
            SemanticAnalysisTools.TestRequiredTerminalConnected(ArrayTerminal);
            SemanticAnalysisTools.TestRequiredTerminalConnected(SubarrayTerminal);

            // Types must be pulled from upstream first, because the checks below branch on them.
            SemanticAnalysisTools.PullInputTypes(node);

            // If the input is not connected or is not analog waveform,
            // then set the input and output to be analog waveform type with rank 1.
            if (!ArrayTerminal.DataType.IsAnalogWaveform())
            {
                // An unwired or non-waveform input falls back to a scalar double waveform, so the
                // output always gets a waveform type.
                ArrayTerminal.DataType = SolvaNia.DoubleAnalogWaveform;
            }

            IndexTerminal.DataType = PFTypes.Int32;

            // The replacement may be a whole waveform, an array of samples, or a single sample.
            // Each case is coerced to match the input waveform, either whole or by its sample
            // type.
            if (SubarrayTerminal.DataType.IsAnalogWaveform())
            {
                SubarrayTerminal.DataType = ArrayTerminal.DataType;
            }
            else if (SubarrayTerminal.DataType.IsArray())
            {
                // Any array is forced to 1D of the sample type, because the decomposition replaces
                // within the 1D "Y" array.
                SubarrayTerminal.DataType = ArrayTerminal.DataType.GetAnalogWaveformSampleType().MakeArray(1);
            }
            else
            {
                SubarrayTerminal.DataType = ArrayTerminal.DataType.GetAnalogWaveformSampleType();
            }

            // The output always has the same type as the input waveform.
            OutputArrayTerminal.DataType = ArrayTerminal.DataType;
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Decomposition replaces this node where it stands with the property and
            // ReplaceArraySubset nodes built below.
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // When nothing reads the result, no code is emitted at all.
            if (!OutputArrayTerminal.IsConnected)
            {
                return AsyncHelpers.CompletedTask;
            }

            // Reads "Y" out of the input waveform. The instance passes through unchanged, to be
            // written back at the end so that t0, dt and attributes are kept.
            PropertyNode convertArrayToWaveformNode = WaveformPluginNodeHelpers.CreateWaveformPropertyNode(diagram, NIFieldAccessPolicies.Read);
            Terminal arrayToDecomposeTerminal = convertArrayToWaveformNode.InstanceOutTerminal;
            Terminal convertedArrayTerminal = convertArrayToWaveformNode.PropertyItems.First().Terminal;
            terminalAssociator.AssociateTerminalByIdentifier(ArrayTerminal.Name, convertArrayToWaveformNode.InstanceInTerminal);

            // Built as a one-dimensional array with a single index/element pair, which is why only
            // index 0 is used for both index and element.
            ReplaceArraySubsetNode replaceArraySubsetNode = ReplaceArraySubsetNode.Create(diagram, 1, 1);
            WiringHelpers.WireTogether(convertedArrayTerminal, replaceArraySubsetNode.ArrayInTerminal, SourceModelIdSource.SourceTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(IndexTerminal.Name, replaceArraySubsetNode.GetIndexTerminal(0,0));

            // A waveform replacement has its "Y" samples extracted first. A sample or sample array
            // goes straight into the element terminal.
            if (SubarrayTerminal.DataType.IsAnalogWaveform())
            {
                PropertyNode convertSubarrayToArrayNode = WaveformPluginNodeHelpers.CreateWaveformPropertyNode(diagram, NIFieldAccessPolicies.Read);
                Terminal convertedSubarrayTerminal = convertSubarrayToArrayNode.PropertyItems.First().Terminal;
                terminalAssociator.AssociateTerminalByIdentifier(SubarrayTerminal.Name,
                            convertSubarrayToArrayNode.InstanceInTerminal);

                WiringHelpers.WireTogether(convertedSubarrayTerminal, replaceArraySubsetNode.GetElementInTerminal(0), SourceModelIdSource.SourceTerminal);
            }
            else
            {
                terminalAssociator.AssociateTerminalByIdentifier(SubarrayTerminal.Name,
                        replaceArraySubsetNode.GetElementInTerminal(0));
            }

            // Writes the modified samples back into the original waveform instance, so the output
            // is the input waveform with a new "Y".
            PropertyNode convertArrayToWaveform2Node = WaveformPluginNodeHelpers.CreateWaveformPropertyNode(diagram, NIFieldAccessPolicies.Write);
            WiringHelpers.WireTogether(arrayToDecomposeTerminal, convertArrayToWaveform2Node.InstanceInTerminal, SourceModelIdSource.SourceTerminal);
            Terminal convertedArray2Terminal = convertArrayToWaveform2Node.PropertyItems.First().Terminal;
            Terminal arrayTerminal = replaceArraySubsetNode.ArrayOutTerminal;
            WiringHelpers.WireTogether(convertedArray2Terminal, arrayTerminal, SourceModelIdSource.SourceTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(OutputArrayTerminal.Name,
                convertArrayToWaveform2Node.InstanceOutTerminal);
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public string OverloadGroup
        {
            get { return "NI:ReplaceArraySubset"; }
        }

        /// <inheritdoc />
        public string OverloadGroupSubId
        {
            get { return typeof(WaveformReplaceArraySubsetPluginNode).ToString(); }
        }

        /// <summary>Gets or sets the Original Node.</summary>
        public Node OriginalNode { get; set; }

        /// <inheritdoc />
        public SideIndex GetSideIndexFromTerminal(Terminal terminal)
        {
            // First throws if the terminal name is not one of the four names in _sourceInfo.
            var terminalInfo = _sourceInfo.First(info => info.Name == terminal.Name);
            return terminalInfo.SideIndex;
        }
    }
}
