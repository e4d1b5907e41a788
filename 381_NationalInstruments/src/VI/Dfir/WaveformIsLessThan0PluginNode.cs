/*
 * Scripts an "x < 0?" test for analog waveforms. Create defines one double analog waveform input
 * and a Boolean output terminal. ScriptPrimitiveCode connects the input to an IsLessThan0
 * primitive on the given diagram and sends its Boolean array through ScriptAndArrayElements. The
 * output is true only when all elements are negative.
 */
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler.SemanticAnalysis;

namespace NationalInstruments.VI.Dfir
{
    public class WaveformIsLessThan0PluginNode : WaveformUnaryComparisonPluginNode, IOverloadGroup
    {
        /// <summary>
        /// Becomes the Boolean result terminal's name through CreateTerminalData.
        /// </summary>
        public const string ResultTerminalName = "x < 0?";

        private WaveformIsLessThan0PluginNode(Diagram diagram, PluginNodeTerminalInfo terminalData) :
            base(diagram, terminalData)
        { }

        private WaveformIsLessThan0PluginNode(Diagram newParentDiagram, WaveformIsLessThan0PluginNode nodeToCopy, NodeCopyInfo copyInfo) : 
            base(newParentDiagram, nodeToCopy, copyInfo)
        { }

        public static WaveformIsLessThan0PluginNode Create(Diagram diagram)
        {
            PluginNodeTerminalInfo terminalInfo = CreateTerminalData(XTerminalIdentifier, ResultTerminalName, PFTypes.DoubleAnalogWaveform, PFTypes.Boolean);
            return new WaveformIsLessThan0PluginNode(diagram, terminalInfo);
        }
        /// <summary>
        /// Casts the new parent to Diagram, which throws InvalidCastException for any other node
        /// type.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo) => new WaveformIsLessThan0PluginNode((Diagram)newParentNode, this, copyInfo);

        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal inputTerminal, out Terminal outputTerminal)
        {
            var isLessThan0Prim = IsLessThan0Primitive.Create(diagram);

            WiringHelpers.WireTogether(inputTerminal, isLessThan0Prim.XTerminal, SourceModelIdSource.NoSourceModelId);

            // Example: {-2, -0.5} reduces to true; {-2, 0} reduces to false because 0 is not below
            // 0.
            ScriptAndArrayElements(isLessThan0Prim.IsXLessThan0Terminal, out outputTerminal);
        }

        #region IOverloadGroup
        public Node OriginalNode { get; set; }
        /// <summary>
        /// OverloadGroupSubId is the full type name, which sets this class apart from others in its
        /// group.
        /// </summary>
        public string OverloadGroup => "NI:IsLessThan0";
        public string OverloadGroupSubId => typeof(WaveformIsLessThan0PluginNode).ToString();
        #endregion
    }
}
