using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// DFIR Node for the 'waveform' MathStudio function palette group
    /// </summary>
    public abstract class WaveformUnaryComparisonNode : WaveformUnaryNode
    {
        /// <summary>
        /// The terminal identifier for the input terminal of this node
        /// </summary>
        protected const string InputTerminalIdentifier = "x";

        /// <summary>
        /// Initializes a new instance of the WaveformUnaryComparisonNode class.
        /// </summary>
        /// <param name="diagram">The diagram to parent the new node.</param>
        /// <param name="terminals">A collection of terminal creation parameters.</param>
        protected WaveformUnaryComparisonNode (Diagram diagram, System.Collections.Generic.IReadOnlyList <NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo> terminals) : base (diagram, terminals)
        {
        }

        /// <summary>
        /// Initializes a new instance of the WaveformUnaryComparisonNode class.
        /// </summary>
        /// <param name="newParentDiagram">The parent diagram for the newly copied node.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="copyInfo">The copy info object to use when copying.</param>
        protected WaveformUnaryComparisonNode(Diagram newParentDiagram, PluginNode nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        ///  Checks whether the input is an analog waveform (or an array of them)
        ///  and computes a Boolean output type shaped like the input
        /// </summary>
        /// <param name="inputType">Analog Waveform type built using Double</param>
        /// <param name="outputType">boolean for each value of the analog waveform</param>
        /// <returns>
        /// returns true if the inputType is analog waveform, returns false, if not
        /// </returns>
        protected override bool CheckInputType(ValriTor inputType, out ValriTor outputType)
        {
            // The output type is built before the input is checked, so even a rejected input
            // yields a Boolean output shaped like it; the base caller then ignores it and resets
            // default types.
            outputType = NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisExtensions.MakeArrayUsingEphemeralFromTemplate(SolvaNia.Boolean, inputType);
            // A waveform or any array of waveforms passes: only the element type is tested, so
            // rank does not matter.
            return inputType.GetElementTypeIfArray().IsAnalogWaveform();
        }

        /// <summary>
        /// Gets a value indicating whether or not to update waveform data.
        ///  Functions such as "Is waveform at infinity", "is DC waveform", "is integer valued waveform",
        ///  and "are X and Y (dt, t0) matched?" preserve the X and Y inside the waveform data.
        /// </summary>
        protected override bool UpdateWaveformData
        {
            get
            {
                // Comparison results are Booleans and cannot be written back into the waveform's
                // Y, so the waveform is never rebuilt around the result.
                return false;
            }
        }

        /// <summary>
        /// Scripts <see cref="AndArrayElementsPrimitive"/> to DFIR.
        /// <p></p>
        /// Use with methods that require a Boolean array as output.  This function scripts
        /// <see cref="AndArrayElementsPrimitive"/> using the input array to the function and
        /// returns the output terminal for use in test compare functions
        /// </summary>
        /// <param name="booleanArrayTerminal">
        /// Terminal outputting a boolean array
        /// </param>
        /// <param name="outputTerminal">Scalar Boolean Output terminal</param>
        protected static void ScriptAndArrayElements(Terminal booleanArrayTerminal, out Terminal outputTerminal)
        {
            // Add And Array Elements
            var andArrayTerminal = AndArrayElementsPrimitive.Create(booleanArrayTerminal.ParentDiagram);

            //wire boolean param to and array elements
            WiringHelpers.WireTogether(booleanArrayTerminal, andArrayTerminal.InputTerminal, SourceModelIdSource.CustomId2);
            // The caller wires this scalar onward; the intermediate Boolean array is consumed here
            // and is not exposed.
            outputTerminal = andArrayTerminal.OutputTerminal;
        }
    }
}
