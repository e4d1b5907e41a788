/*
 * Scripts an "x != 0?" test for analog waveforms. Create builds terminal data with a double analog
 * waveform input and a Boolean result. ScriptPrimitiveCode feeds the input terminal into an
 * IsNotEqualTo0 primitive and reduces the resulting Boolean array with AND. One zero element
 * therefore makes the whole answer false.
 */
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler.SemanticAnalysis;

namespace NationalInstruments.VI.Dfir
{
    public class WaveformIsNotEqualTo0PluginNode : WaveformUnaryComparisonPluginNode, IOverloadGroup
    {
        /// <summary>
        /// Name handed to CreateTerminalData for the Boolean result terminal.
        /// </summary>
        public const string ResultTerminalName = "x != 0?";

        private WaveformIsNotEqualTo0PluginNode(Diagram diagram, PluginNodeTerminalInfo terminalData) :
            base(diagram, terminalData)
        { }

        private WaveformIsNotEqualTo0PluginNode(Diagram newParentDiagram, WaveformIsNotEqualTo0PluginNode nodeToCopy, NodeCopyInfo copyInfo) : 
            base(newParentDiagram, nodeToCopy, copyInfo)
        { }

        public static WaveformIsNotEqualTo0PluginNode Create(Diagram diagram)
        {
            PluginNodeTerminalInfo terminalInfo = CreateTerminalData(XTerminalIdentifier, ResultTerminalName, PFTypes.DoubleAnalogWaveform, PFTypes.Boolean);
            return new WaveformIsNotEqualTo0PluginNode(diagram, terminalInfo);
        }
        /// <summary>
        /// The cast to Diagram throws InvalidCastException if the new parent is some other node
        /// kind.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo) => new WaveformIsNotEqualTo0PluginNode((Diagram)newParentNode, this, copyInfo);

        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal inputTerminal, out Terminal outputTerminal)
        {
            var isNotEqualTo0Prim = IsNotEqualTo0Primitive.Create(diagram);

            WiringHelpers.WireTogether(inputTerminal, isNotEqualTo0Prim.XTerminal, SourceModelIdSource.NoSourceModelId);

            // Because of the AND, this is not the negation of the "x = 0?" node: {0, 1} is false
            // for both.
            ScriptAndArrayElements(isNotEqualTo0Prim.IsXNotEqualTo0Terminal, out outputTerminal);
        }

        #region IOverloadGroup
        public Node OriginalNode { get; set; }
        /// <summary>
        /// Group key for this test; the subtype id is the full name of the class.
        /// </summary>
        public string OverloadGroup => "NI:IsNotEqualTo0";
        public string OverloadGroupSubId => typeof(WaveformIsNotEqualTo0PluginNode).ToString();
        #endregion
    }
}
