using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Dfir;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Index Array on a waveform: the sample of the waveform's Y at the index. Written new: the waveform Index Array node
    /// (351's WaveformIndexArray) creates it and no part holds it; it follows its sibling
    /// <see cref="WaveformArrayMaxAndMinNode"/> (the waveform's Y read through a property node, then the array primitive).
    /// Its terminals are the model's, in the model's order: element, array (the waveform), index.
    /// </summary>
    public sealed class WaveformIndexArrayNode : PluginNode, IOverloadGroup
    {
        private WaveformIndexArrayNode(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        private WaveformIndexArrayNode(Diagram newParentDiagram, WaveformIndexArrayNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>Creates a <see cref="WaveformIndexArrayNode"/> in the given diagram.</summary>
        public static WaveformIndexArrayNode Create(Diagram diagram)
        {
            return new WaveformIndexArrayNode(diagram);
        }

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new WaveformIndexArrayNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>Gets the element (sample) output.</summary>
        public Terminal ElementOutTerminal => Terminals[0];

        /// <summary>Gets the waveform input.</summary>
        public Terminal WaveformInTerminal => Terminals[1];

        /// <summary>Gets the index input.</summary>
        public Terminal IndexInTerminal => Terminals[2];

        /// <inheritdoc />
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            SemanticAnalysisTools.TestRequiredTerminalConnected(WaveformInTerminal);
            SemanticAnalysisTools.PullInputType(WaveformInTerminal);
            SemanticAnalysisTools.PullInputType(IndexInTerminal);
            IndexInTerminal.DataType = SolvaNia.Int32;

            // The element is a sample of the waveform: its sample type; any input that is not an analog waveform is
            // taken as a double waveform, as the other waveform array nodes do.
            if (WaveformInTerminal.DataType.IsAnalogWaveform())
            {
                ElementOutTerminal.DataType = WaveformInTerminal.DataType.GetAnalogWaveformSampleType();
            }
            else
            {
                WaveformInTerminal.DataType = SolvaNia.DoubleAnalogWaveform;
                ElementOutTerminal.DataType = SolvaNia.Double;
            }
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            if (!ElementOutTerminal.IsConnected)
            {
                return AsyncHelpers.CompletedTask;
            }

            // The waveform's Y array is read through a property node and indexed by the array primitive.
            PropertyNode propertyNode = PropertyNode.Create(diagram, SolvaNia.DoubleAnalogWaveform, false);
            propertyNode.PullInstanceTypeFromConnectedTerminal = true;
            propertyNode.AddPropertyItem(NIFieldAccessPolicies.Read, SolvaNia.DoubleArray1D, "Y");
            terminalAssociator.AssociateTerminalByIdentifier(WaveformInTerminal.Identifier, propertyNode.InstanceInTerminal);

            ArrayIndexNode arrayIndex = ArrayIndexNode.Create(diagram);
            WiringHelpers.WireTogether(propertyNode.PropertyItems[0].Terminal, arrayIndex.ArrayInTerminal, SourceModelIdSource.SourceVI);
            terminalAssociator.AssociateTerminalByIdentifier(IndexInTerminal.Identifier, arrayIndex.GetIndexTerminal(0));
            terminalAssociator.AssociateTerminalByIdentifier(ElementOutTerminal.Identifier, arrayIndex.GetElementOutTerminal(0));
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public string OverloadGroup => ArrayIndexNode.IndexArrayOverloadGroup;

        /// <inheritdoc />
        public string OverloadGroupSubId => typeof(WaveformIndexArrayNode).ToString();

        /// <inheritdoc />
        public Node OriginalNode { get; set; }

        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal) => GetSideIndexFromTerminal(terminal);

        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo
            {
                Name = "element",
                Direction = Direction.Output,
                Usage = TerminalUsage.Indicator,
                DataType = SolvaNia.Double,
                SideIndex = new SideIndex(TerminalSide.Right, 0)
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "array",
                Direction = Direction.Input,
                Usage = TerminalUsage.Control,
                DataType = SolvaNia.DoubleAnalogWaveform,
                SideIndex = new SideIndex(TerminalSide.Left, 0)
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "index",
                Direction = Direction.Input,
                Usage = TerminalUsage.Control,
                DataType = SolvaNia.Int32,
                SideIndex = new SideIndex(TerminalSide.Left, 1)
            }
        };
    }
}
