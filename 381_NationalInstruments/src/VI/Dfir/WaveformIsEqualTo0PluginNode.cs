/*
 * Scripts an "x = 0?" test for analog waveforms. Create builds the node with a double analog
 * waveform input and a Boolean output. ScriptPrimitiveCode wires the given input terminal into an
 * IsEqualTo0 primitive and reduces that primitive's Boolean array with AND, so the result is true
 * only when every element equals 0.
 */
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler.SemanticAnalysis;

namespace NationalInstruments.VI.Dfir
{
    public class WaveformIsEqualTo0PluginNode : WaveformUnaryComparisonPluginNode, IOverloadGroup
    {
        /// <summary>
        /// Passed to CreateTerminalData as the name of the Boolean output terminal.
        /// </summary>
        public const string ResultTerminalName = "x = 0?";

        private WaveformIsEqualTo0PluginNode(Diagram diagram, PluginNodeTerminalInfo terminalData) :
            base(diagram, terminalData)
        { }

        private WaveformIsEqualTo0PluginNode(Diagram newParentDiagram, WaveformIsEqualTo0PluginNode nodeToCopy, NodeCopyInfo copyInfo) : 
            base(newParentDiagram, nodeToCopy, copyInfo)
        { }

        public static WaveformIsEqualTo0PluginNode Create(Diagram diagram)
        {
            PluginNodeTerminalInfo terminalInfo = CreateTerminalData(XTerminalIdentifier, ResultTerminalName, PFTypes.DoubleAnalogWaveform, PFTypes.Boolean);
            return new WaveformIsEqualTo0PluginNode(diagram, terminalInfo);
        }
        /// <summary>
        /// newParentNode must be a Diagram; otherwise the cast throws InvalidCastException.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo) => new WaveformIsEqualTo0PluginNode((Diagram)newParentNode, this, copyInfo);

        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal inputTerminal, out Terminal outputTerminal)
        {
            var isEqualTo0Prim = IsEqualTo0Primitive.Create(diagram);

            WiringHelpers.WireTogether(inputTerminal, isEqualTo0Prim.XTerminal, SourceModelIdSource.NoSourceModelId);

            // The comparison yields a Boolean array, and ANDing it gives one answer for the whole
            // input, e.g. {true, false} gives false.
            ScriptAndArrayElements(isEqualTo0Prim.IsXEqualTo0Terminal, out outputTerminal);
        }

        #region IOverloadGroup
        public Node OriginalNode { get; set; }
        /// <summary>
        /// Overload group key; OverloadGroupSubId uses the full type name, which tells this class
        /// apart from others.
        /// </summary>
        public string OverloadGroup => "NI:IsEqualTo0";
        public string OverloadGroupSubId => typeof(WaveformIsEqualTo0PluginNode).ToString();
        #endregion
    }
}
