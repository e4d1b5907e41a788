using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Represents a Waveform node in a DFIR diagram.
    /// </summary>
    public sealed class BuildWaveformNode : PluginNode
    {
        /// <summary>
        /// These identifiers name the waveform fields written during decomposition and also key the
        /// terminal association, so they must match the waveform type's field names.
        /// </summary>
        private const string YTerminalIdentifier = "Y";
        private const string DeltaTimeTerminalIdentifier = "dt";
        private const string StartTimeTerminalIdentifier = "t0";
        private const string AttributesTerminalIdentifier = "attributes";
        private const string WaveformOutTerminalIdentifier = "output waveform";

        /// <summary>
        /// Initializes a new instance of the <see cref="BuildWaveformNode"/> class.
        /// </summary>
        /// <param name="parentNode">The Diagram in which to create the new node.</param>
        /// <param name="terminalInfo">Terminal info for the node [<see cref="CommonModel.CommonPluginNodeTerminalInfo"/>].</param>
        public BuildWaveformNode(
            Node parentNode,
            IReadOnlyList<NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo> terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BuildWaveformNode"/> class based on a node to copy during a Copy operation.
        /// </summary>
        /// <param name="newParentNode">New parent node.</param>
        /// <param name="node">Original BuildWaveform node.</param>
        /// <param name="copyInfo">Node copy mapping information.</param>
        public BuildWaveformNode(Node newParentNode, BuildWaveformNode node, NodeCopyInfo copyInfo)
            : base(newParentNode, node, copyInfo)
        {
        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new BuildWaveformNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Gets an InputTerminal for the values to use to generate a waveform.
        /// </summary>
        public Terminal ArrayInTerminal => Terminals[0];

        /// <summary>
        /// Gets an InputTerminal for the interval between samples.
        /// </summary>
        public Terminal DeltaTimeTerminal => Terminals[1];

        /// <summary>
        /// Gets an InputTerminal for the time of occurrence of the first sample.
        /// </summary>
        public Terminal StartTimeTerminal => Terminals[2];

        /// <summary>
        /// Gets an InputTerminal for the attribute dictionary.
        /// </summary>
        public Terminal AttributesTerminal => Terminals[3];

        /// <summary>
        /// Gets the OutputTerminal for the waveform.
        /// </summary>
        public Terminal WaveformOutTerminal => Terminals[4];

        /// <summary>
        /// Decompose the node as they would have been manually coded with DFIR instructions (by calling into Compiler APIs)
        /// </summary>
        /// <param name="diagram">The diagram to decompose the node into.</param>
        /// <param name="terminalAssociator">The object used to associate terminals on the node with terminals in the decomposed diagram.</param>
        /// <param name="targetInfo">Target info for the analysis during which decomposition is executing.</param>
        /// <param name="cancellationToken">Cancellation token to be used to terminate a compile.</param>
        /// <returns>An asynchronous operation.</returns>
        public override Task DecomposeAsync(
            Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            // The output waveform type, which may be digital or any analog variant chosen during
            // type propagation, decides which waveform is built.
            PropertyNode buildComplexWaveformProperty = PropertyNode.Create(diagram, WaveformOutTerminal.DataType);
            buildComplexWaveformProperty.PullInstanceTypeFromConnectedTerminal = false;
            buildComplexWaveformProperty.AddPropertyItem(NIFieldAccessPolicies.Write, ArrayInTerminal.DataType, YTerminalIdentifier);
            // The dt, t0 and attributes fields are written with fixed types. Only Y follows the
            // wired array type.
            buildComplexWaveformProperty.AddPropertyItem(NIFieldAccessPolicies.Write, SolvaNia.Double, DeltaTimeTerminalIdentifier);
            buildComplexWaveformProperty.AddPropertyItem(NIFieldAccessPolicies.Write, SolvaNia.Timestamp, StartTimeTerminalIdentifier);
            buildComplexWaveformProperty.AddPropertyItem(NIFieldAccessPolicies.Write, SolvaNia.Variant, AttributesTerminalIdentifier);

            // Input j feeds property terminal offset + j. This needs InputTerminals ordered Y, dt,
            // t0, attributes, matching the order the items were added.
            int i = buildComplexWaveformProperty.PropertyItemsTerminalOffset;
            int j = 0;
            foreach (var terminal in InputTerminals)
            {
                if (!terminal.IsConnected)
                {
                    // An unwired dt defaults to 1.0 rather than the type default of 0, which would
                    // make the spacing between samples zero. Other unwired inputs use their type's
                    // default value.
                    object defaultValue = (terminal == DeltaTimeTerminal) ? 1.0 : terminal.DataType.CreateDefaultValue();
                    WiringHelpers.WireTogether(Constant.Create(diagram, defaultValue, terminal.DataType).OutputTerminal, buildComplexWaveformProperty.Terminals.ElementAt(j + i));
                }
                ++j;
            }

            terminalAssociator.AssociateTerminalByIdentifier(WaveformOutTerminalIdentifier, buildComplexWaveformProperty.InstanceOutTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(YTerminalIdentifier, buildComplexWaveformProperty.PropertyItems[0].Terminal);
            terminalAssociator.AssociateTerminalByIdentifier(DeltaTimeTerminalIdentifier, buildComplexWaveformProperty.PropertyItems[1].Terminal);
            terminalAssociator.AssociateTerminalByIdentifier(StartTimeTerminalIdentifier, buildComplexWaveformProperty.PropertyItems[2].Terminal);
            terminalAssociator.AssociateTerminalByIdentifier(AttributesTerminalIdentifier, buildComplexWaveformProperty.PropertyItems[3].Terminal);

            return Core.AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Node which states when the node can be decomposed into another set of nodes.
        /// </summary>
        /// <param name="targetInfo">Target info for the analysis during which the query for DecomposeWhen will be executed.</param>
        /// <returns>The DecomposeStrategy that dictates when this node should be decomposed.</returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        /// <inheritdoc/>
        public override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            SemanticAnalysisTools.PullInputType(ArrayInTerminal);

            // Digital tables are checked first. After that, each 1D numeric element type maps to
            // the analog waveform of the same element type.
            if (ArrayInTerminal.DataType.IsDigitalTable())
            {
                WaveformOutTerminal.DataType = SolvaNia.DigitalWaveform;
            }
            else if (ArrayInTerminal.DataType.IsArrayOfType(x => x.IsSingle(), 1))
            {
                WaveformOutTerminal.DataType = SolvaNia.SingleAnalogWaveform;
            }
            else if (ArrayInTerminal.DataType.IsArrayOfType(x => x.IsInt8(), 1))
            {
                WaveformOutTerminal.DataType = SolvaNia.Int8AnalogWaveform;
            }
            else if (ArrayInTerminal.DataType.IsArrayOfType(x => x.IsUInt8(), 1))
            {
                WaveformOutTerminal.DataType = SolvaNia.UInt8AnalogWaveform;
            }
            else if (ArrayInTerminal.DataType.IsArrayOfType(x => x.IsInt16(), 1))
            {
                WaveformOutTerminal.DataType = SolvaNia.Int16AnalogWaveform;
            }
            else if (ArrayInTerminal.DataType.IsArrayOfType(x => x.IsUInt16(), 1))
            {
                WaveformOutTerminal.DataType = SolvaNia.UInt16AnalogWaveform;
            }
            else if (ArrayInTerminal.DataType.IsArrayOfType(x => x.IsInt32(), 1))
            {
                WaveformOutTerminal.DataType = SolvaNia.Int32AnalogWaveform;
            }
            else if (ArrayInTerminal.DataType.IsArrayOfType(x => x.IsUInt32(), 1))
            {
                WaveformOutTerminal.DataType = SolvaNia.UInt32AnalogWaveform;
            }
            else if (ArrayInTerminal.DataType.IsArrayOfType(x => x.IsInt64(), 1))
            {
                WaveformOutTerminal.DataType = SolvaNia.Int64AnalogWaveform;
            }
            else if (ArrayInTerminal.DataType.IsArrayOfType(x => x.IsUInt64(), 1))
            {
                WaveformOutTerminal.DataType = SolvaNia.UInt64AnalogWaveform;
            }
            else if (ArrayInTerminal.DataType.IsArrayOfType(x => x.IsComplexSingle(), 1))
            {
                WaveformOutTerminal.DataType = SolvaNia.ComplexSingleAnalogWaveform;
            }
            else if (ArrayInTerminal.DataType.IsArrayOfType(x => x.IsComplexDouble(), 1))
            {
                WaveformOutTerminal.DataType = SolvaNia.ComplexDoubleAnalogWaveform;
            }
            else
            {
                // Any other input, including doubles, unwired inputs and arrays of other ranks,
                // produces a double waveform, and the input is forced to a 1D double array so a
                // coercion is applied.
                WaveformOutTerminal.DataType = SolvaNia.DoubleAnalogWaveform;
                ArrayInTerminal.DataType = SolvaNia.DoubleArray1D; // Default to downcast.
            }

            return Core.AsyncHelpers.CompletedTask;
        }
    }
}
