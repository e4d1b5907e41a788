using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Dfir;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Core;
using NationalInstruments.Compiler;

namespace NationalInstruments.VI.Dfir
{
    /// <summary> Plugin node for the Dfir.ArraySizePrimitive </summary>
    public sealed class WaveformArraySizeNode : PluginNode, IOverloadGroup
    {
        internal const string InputTerminalIdentifier = "waveform";
        internal const string OutputTerminalIdentifier = "size(s)";

        /// <summary>
        /// The output comes first in the terminal list, ahead of the input, because this follows
        /// the order of the array built in Create.
        /// </summary>
        private const int _outputTerminalIndex = 0;
        private const int _inputTerminalIndex = 1;

        /// <summary>
        /// The dimensions of the input array
        /// </summary>
        public Terminal OutputTerminal
        {
            get
            {
                return this.Terminals[_outputTerminalIndex];
            }
        }

        /// <summary>
        /// The input waveform
        /// </summary>
        public Terminal InputTerminal
        {
            get
            {
                return this.Terminals[_inputTerminalIndex];
            }
        }

        private WaveformArraySizeNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo) :
            base(parentNode, terminalInfo)
        {
        }

        private WaveformArraySizeNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
            base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary> Creates a new instance of the <see cref="WaveformArraySizeNode"/>.</summary>
        /// <param name="diagram"> The Diagram that will contain the new instance.</param>
        public static WaveformArraySizeNode Create(Diagram diagram)
        {
            // The order of entries here must stay in step with _outputTerminalIndex and
            // _inputTerminalIndex.
            CommonPluginNodeTerminalInfo[] terminalInfo =
            {
                new CommonPluginNodeTerminalInfo()
                {
                    Name = OutputTerminalIdentifier,
                    Direction = Direction.Output,
                    DataType = SolvaNia.Int32
                },
                new CommonPluginNodeTerminalInfo()
                {
                    Name = InputTerminalIdentifier,
                    Direction = Direction.Input,
                    DataType = SolvaNia.DoubleAnalogWaveform,
                }
            };

            return new WaveformArraySizeNode(diagram, terminalInfo);
        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new WaveformArraySizeNode(newParentNode, this, copyInfo);
        }

        #region Udt overrides

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            //Test if required terminals are not connected.
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.InputTerminal);

            //Flow type from input terminals
            SemanticAnalysisTools.PullInputTypes(this);

            //Type output terminal
            if (!this.InputTerminal.DataType.IsAnalogWaveform())
            {
                // Input that is not a waveform is forced to a double waveform without a message,
                // so the output type stays fixed at Int32.
                this.InputTerminal.DataType = SolvaNia.DoubleAnalogWaveform;
            }
            // The size is always a single Int32, because the Y array that gets read is
            // one-dimensional.
            this.OutputTerminal.DataType = SolvaNia.Int32;

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Allows the dynamic decomposition of nodes owned by the given target.
        /// </summary>
        /// <param name="targetInfo">The target.</param>
        /// <returns>A <see cref="DecomposeStrategy"/> indicating how the node should be treated.</returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Decomposing after semantic analysis means the waveform type has already been
            // resolved when the Y property is read.
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        #endregion
        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            //Only decompose if the output terminal are connected
            if (!OutputTerminal.IsConnected)
            {
                // With the output unwired, no property read or size primitive is created.
                return AsyncHelpers.CompletedTask;
            }
            // The size of the waveform is the length of its Y array. For example, a waveform with
            // 100 samples gives 100.
            PropertyNode propertyNode = PropertyNode.Create(diagram, SolvaNia.DoubleAnalogWaveform, false);
            propertyNode.PullInstanceTypeFromConnectedTerminal = true;
            propertyNode.AddPropertyItem(NIFieldAccessPolicies.Read, SolvaNia.DoubleArray1D, "Y");
            terminalAssociator.AssociateTerminalByIdentifier(this.InputTerminal.Identifier, propertyNode.InstanceInTerminal);

            ArraySizePrimitive arraySizePrimitive = ArraySizePrimitive.Create(diagram);
            // Index 0 is the single Y read added just above.
            WiringHelpers.WireTogether(propertyNode.PropertyItems[0].Terminal, arraySizePrimitive.InputTerminal, SourceModelIdSource.SourceVI);
            terminalAssociator.AssociateTerminalByIdentifier(this.OutputTerminal.Identifier, arraySizePrimitive.OutputTerminal);
            return AsyncHelpers.CompletedTask;
        }

        #region IOverloadGroup Implementation

        /// <summary>Gets the overload group identifier that should be used by members of this overload group, NOT including an instance name.</summary>
        public string OverloadGroup
        {
            get
            {
                // This must match the identifier shared by the other array size overloads.
                return "NI:ArraySize";
            }
        }

        /// <summary>Gets the instance specific component id for the group member.</summary>
        public string OverloadGroupSubId
        {
            get { return typeof(WaveformArraySizeNode).ToString(); }
        }

        /// <summary> Refers to the interpreted or original node that is connected to the built-in MocNode. </summary>
        public Node OriginalNode { get; set; }

        /// <summary>
        /// Gets the side index for the given terminal.
        /// </summary>
        /// <param name="terminal">Terminal that may be one of this node's terminals.</param>
        /// <returns>
        /// Side index for <paramref name="terminal"/> if it is a terminal of this node; otherwise SideIndex.Invalid.
        /// </returns>
        /// <remarks>Used to disambiguate overload candidates based on the structure to which they are wired.</remarks>
        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal)
        {
            return base.GetSideIndexFromTerminal(terminal);
        }

        #endregion
    }
}
