/*
 * Represents the waveform complex-conjugate operation as a node built on the unary waveform base.
 * Create builds it with an input terminal named "x + iy" and an output named "x - iy", and
 * CopyNodeInto clones it under a new parent. Type propagation gives both terminals a complex
 * analog waveform type. ScriptPrimitiveCode places a ComplexConjugatePrimitive, wires the given
 * input terminal to it, and hands back its output terminal. The overload-group members register
 * the node under "NI:ComplexConjugate", with the full type name as its sub-id.
 */
namespace NationalInstruments.VI.Dfir
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using NationalInstruments.CommonModel;
    using NationalInstruments.Compiler;
    using NationalInstruments.Compiler.SemanticAnalysis;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using Dfir = NationalInstruments.Dfir;
    using SourceModelIdSource = NationalInstruments.Dfir.SourceModelIdSource;

    /// <summary>
    /// A node that performs wf*.
    /// </summary>
    public sealed class WaveformComplexConjugateNode : WaveformUnaryNode, Dfir.IOverloadGroup
    {
        private WaveformComplexConjugateNode(Dfir.Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        private WaveformComplexConjugateNode(Dfir.Node parentNode, Dfir.Plugin.PluginNode nodeToCopy, Dfir.NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Creates a <see cref="WaveformComplexConjugateNode"/> in the specified diagram.
        /// </summary>
        /// <param name="diagram"><see cref="Dfir.Diagram"/> in which to create the node.</param>
        public static WaveformComplexConjugateNode Create(Dfir.Diagram diagram)
        {
            // The first label goes to the input terminal and the second to the output terminal.
            IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo = CreateTerminalData("x + iy", "x - iy");
            return new WaveformComplexConjugateNode(diagram, terminalInfo);
        }

        /// <inheritdoc/>
        protected override Dfir.Node CopyNodeInto(Dfir.Node newParentNode, Dfir.NodeCopyInfo copyInfo)
        {
            // The copy constructor takes the existing node and the copy info, so the clone carries
            // over this node's state under the new parent.
            return new WaveformComplexConjugateNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc/>
        protected override void ScriptPrimitiveCode(Dfir.Diagram diagram, Dfir.Terminal inputTerminal, out Dfir.Terminal outputTerminal)
        {
            var op = Dfir.ComplexConjugatePrimitive.Create(diagram);
            // The wire is tagged with GraphicSource as its source-model id, whereas the
            // decomposing waveform nodes tag their wires with NoSourceModelId.
            Dfir.WiringHelpers.WireTogether(inputTerminal, op.InputTerminal, SourceModelIdSource.GraphicSource);
            outputTerminal = op.OutputTerminal;
        }

        /// <inheritdoc/>
        public override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The input must be wired, and PullInputTypes then brings the connected upstream type
            // onto InputTerminal so the checks below see it.
            SemanticAnalysisTools.TestRequiredTerminalConnected(InputTerminal);
            SemanticAnalysisTools.PullInputTypes(this);

            // Arrays are checked by element type, so a scalar waveform and a waveform array take
            // the same branch.
            ValriTor inputType = InputTerminal.DataType.GetElementTypeIfArray();
            if (!inputType.IsAnalogWaveform())
            {
                // Force input data to ComplexDoubleAnalogWaveform
                InputTerminal.DataType = SolvaNia.ComplexDoubleAnalogWaveform;
                // Both terminals get the plain scalar complex double type here, with no array
                // template, unlike the two branches below.
                OutputTerminal.DataType = SolvaNia.ComplexDoubleAnalogWaveform;
            }
            else if (inputType.IsComplexAnalogWaveform())
            {
                // An input that is already complex is passed through, and the output gets exactly
                // the same type.
                OutputTerminal.DataType = InputTerminal.DataType;
            }
            else
            {
                // A real waveform is promoted to the complex waveform of matching precision, with
                // the current input type as template. For example, a single waveform input becomes
                // complex single on both terminals, and a double waveform input becomes complex
                // double.
                ValriTor outputType = inputType.IsSingleAnalogWaveform() ? SolvaNia.ComplexSingleAnalogWaveform : SolvaNia.ComplexDoubleAnalogWaveform;
                InputTerminal.DataType = outputType.MakeArrayUsingEphemeralFromTemplate(InputTerminal.DataType);
                OutputTerminal.DataType = InputTerminal.DataType;
            }

            return AsyncHelpers.CompletedTask;
        }


        /// <inheritdoc/>
        public string OverloadGroup { get { return "NI:ComplexConjugate"; } }

        /// <inheritdoc/>
        public string OverloadGroupSubId { get { return typeof(WaveformComplexConjugateNode).ToString(); } }

        /// <inheritdoc/>
        public Dfir.Node OriginalNode { get; set; }

        /// <inheritdoc/>
        NationalInstruments.CommonModel.SideIndex Dfir.IOverloadGroup.GetSideIndexFromTerminal(Dfir.Terminal terminal)
        {
            // Explicit interface implementation that only forwards to the base class's
            // GetSideIndexFromTerminal.
            return base.GetSideIndexFromTerminal(terminal);
        }
    }
}
