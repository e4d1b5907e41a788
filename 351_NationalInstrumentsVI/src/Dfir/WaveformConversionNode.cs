namespace NationalInstruments.VI.Dfir
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using NationalInstruments.CommonModel;
    using NationalInstruments.Compiler;
    using NationalInstruments.Compiler.SemanticAnalysis;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using Dfir = NationalInstruments.Dfir;

    /// <summary>
    /// Base node that represents an analog waveform conversion node.
    /// Currently used to represent nodes that convert from a complexHLAD to a plain older waveform.
    /// </summary>
    public abstract class WaveformConversionNode : WaveformUnaryNode
    {
        /// <summary>
        /// The target waveform type, read from the first terminal info. It is never an array; the
        /// array shape comes from the input.
        /// </summary>
        private readonly ValriTor _outputType;
        internal const string InputTerminalIdentifier = "number";

        /// <summary>
        /// Creates a instance of a <see cref="WaveformConversionNode"/> in the given diagram.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="terminalInfo">Information about the terminals on the node.</param>
        protected WaveformConversionNode(Dfir.Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo) : base(parentNode, terminalInfo)
        {
            // terminalInfo must be non-empty, and its first entry must describe the output type. A
            // non-waveform type throws.
            _outputType = terminalInfo[0].DataType;

            if (!_outputType.IsAnalogWaveform())
            {
                throw new ArgumentException($"{nameof(WaveformConversionNode)} must convert to an analog waveform.");
            }
        }

        /// <summary>
        /// Creates a copy of a <see cref="WaveformConversionNode"/>.
        /// </summary>
        /// <param name="parentNode">The parent node of the new instance.</param>
        /// <param name="nodeToCopy">Original instance of the node.</param>
        /// <param name="nodeCopyInfo"><see cref="Dfir.NodeCopyInfo"/> for merging info into exsisting node.</param>
        protected WaveformConversionNode(Dfir.Node parentNode, WaveformConversionNode nodeToCopy, Dfir.NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            _outputType = nodeToCopy._outputType;
        }

        /// <inheritdoc/>
        protected override bool CheckInputType(ValriTor inputType, out ValriTor outputType)
        {
            // Any analog waveform element is accepted. The output takes the input's array rank.
            // For example, an input of a 1D array of complex double waveforms with _outputType set
            // to double waveform gives a 1D array of double waveforms.
            if (inputType.GetElementTypeIfArray().IsAnalogWaveform())
            {
                outputType = _outputType.MakeArrayUsingEphemeralFromTemplate(inputType);
                return true;
            }
            else
            {
                // Returning false marks the input as unsupported. The scalar target type is still
                // reported as the output.
                outputType = _outputType;
                return false;
            }
        }

        /// <inheritdoc/>
        protected sealed override void ScriptPrimitiveCode(Dfir.Diagram diagram, Dfir.Terminal inputTerminal, out Dfir.Terminal outputTerminal)
        {
            // Decomposition here is a single coercion, so the base path that scripts primitives
            // must never run.
            throw new InvalidOperationException($"{nameof(ScriptPrimitiveCode)} should not be called on a {nameof(WaveformConversionNode)}.");
        }

        /// <inheritdoc/>
        public override Task DecomposeAsync(Dfir.Diagram diagram, Dfir.DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // Coerce top level content and terminal.
            var coercion = Dfir.CoercionNode.Create(diagram, InputTerminal.DataType, OutputTerminal.DataType, Dfir.InplacenessMode.MustDetermineInplaceness);
            // Associated by the fixed identifier "number", so the input terminal of every subclass
            // must carry that name.
            terminalAssociator.AssociateTerminalByIdentifier(InputTerminalIdentifier, coercion.InputTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(OutputTerminal.Identifier, coercion.OutputTerminal);

            return AsyncHelpers.CompletedTask;
        }
    }
}
