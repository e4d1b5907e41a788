using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Plugin node representing the "Waveform Complex Conjugate" Math node.
    /// </summary>
    public class WaveformComplexConjugatePluginNode : WaveformUnaryPluginNode, IOverloadGroup
    {
        /// <summary>
        /// Used only by Create, so terminals always come from CreateTerminalData.
        /// </summary>
        private WaveformComplexConjugatePluginNode(Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy path used by CopyNodeInto; the base constructor carries the copied node's state.
        /// </summary>
        private WaveformComplexConjugatePluginNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Creates a new instance of the node
        /// </summary>
        /// <param name="diagram">Parent diagram.</param>
        /// <returns>New instance of this node.</returns>
        public static WaveformComplexConjugatePluginNode Create(Diagram diagram)
        {
            // Terminal names follow the conjugate rule: 3 + 4i gives 3 - 4i.
            var terminalInfo = CreateTerminalData("x + iy", "x - iy");
            return new WaveformComplexConjugatePluginNode(diagram, terminalInfo);
        }

        /// <summary>
        /// Copy a node of unknown type into a new parent.
        /// </summary>
        /// <param name="newParentNode">The new parent node to copy into.</param>
        /// <param name="copyInfo">Information tracked during the copy of this node.</param>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Must construct this exact type so the copy keeps its own type propagation and
            // overload group.
            return new WaveformComplexConjugatePluginNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Script to build the curve out of the complex conjugate primitive
        /// </summary>
        /// <param name="diagram">The diagram to add nodes to.</param>
        /// <param name="inputTerminal">The input terminal of this node.</param>
        /// <param name="outputTerminal">The output/return terminal of this node.</param>
        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal inputTerminal, out Terminal outputTerminal)
        {
            // Type propagation below has already made the input complex, so the primitive always
            // gets a complex waveform.
            ComplexConjugatePrimitive ccjugatePrimitive = ComplexConjugatePrimitive.Create(diagram);

            WiringHelpers.WireTogether(inputTerminal, ccjugatePrimitive.XPlusIyTerminal);

            // Result terminal handed back for the caller to wire onward.
            outputTerminal = ccjugatePrimitive.XMinusIyTerminal;
        }

        /// <summary>
        /// Extends base class's method to allow for complex forms of intact analog waveforms to pass through, unchanged.
        /// </summary>
        /// <param name="node">Typepropagating node</param>
        /// <param name="typePropagationAccessor">Provides access to types and to the graph used in polymorphic type resolution.</param>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Reports an unwired input before types are read, so an unconnected node is flagged
            // rather than typed silently.
            InputTerminal.TestRequiredTerminalConnected();

            // Input types must be pulled from the wire first, or the checks below would read a
            // stale type.
            this.PullInputTypes();

            // Arrays are judged by their element, so an array of waveforms follows the same rules
            // as a single waveform.
            var polymorphicType = InputTerminal.DataType.GetElementTypeIfArray();
            if (!polymorphicType.IsAnalogWaveform())
            {
                // If analog waveform is not on input, force default of complex double
                InputTerminal.DataType = PFTypes.ComplexDoubleAnalogWaveform;

                // Both sides take the default so the output is always complex, even for an
                // unsupported input.
                OutputTerminal.DataType = PFTypes.ComplexDoubleAnalogWaveform;
                // Nothing here runs asynchronously, so a completed task is returned.
                return AsyncHelpers.CompletedTask;
            }
            else if (polymorphicType.IsComplexAnalogWaveform())
            {
                // Pass through on complex types
                OutputTerminal.DataType = InputTerminal.DataType;
                // Complex input needs no conversion, and array shape is kept because the whole
                // input type is copied.
                return AsyncHelpers.CompletedTask;
            }

            // Convert real to protect against negating a UInt
            var retType = polymorphicType.IsSingleAnalogWaveform() ? PFTypes.ComplexSingleAnalogWaveform : PFTypes.ComplexDoubleAnalogWaveform;

            // Type propagate from input to output
            InputTerminal.DataType = retType.MakeArrayUsingEphemeralFromTemplate(InputTerminal.DataType);

            // Output matches the converted input: a single-precision real waveform becomes complex
            // single, any other real waveform becomes complex double.
            OutputTerminal.DataType = InputTerminal.DataType;

            // Nothing here runs asynchronously, so a completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Gets the overload group to which this node belongs.
        /// <para>
        /// Refer to <see cref="IOverloadGroup" /> for more details.
        /// </para>
        /// </summary>
        /// <value>The overload group.</value>
        public string OverloadGroup => "NI:ComplexConjugate";

        /// <summary>
        /// Gets the overload group sub id.
        /// <para>
        /// Refer to <see cref="IOverloadGroup" /> for more details.
        /// </para>
        /// </summary>
        /// <value>The overload group sub id.</value>
        public string OverloadGroupSubId => typeof(WaveformComplexConjugatePluginNode).ToString();

        /// <summary>
        /// Gets or sets the original node.
        /// </summary>
        /// <value>The original node.</value>
        public Node OriginalNode { get; set; }
    }
}
