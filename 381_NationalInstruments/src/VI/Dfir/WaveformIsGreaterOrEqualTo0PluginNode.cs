/*
 * Scripts an "x >= 0?" test for analog waveforms. Create declares one double analog waveform input
 * and one Boolean result terminal. ScriptPrimitiveCode places an IsGreaterOrEqualTo0 primitive on
 * the diagram it is given, feeds it the input terminal and hands the primitive's Boolean array to
 * ScriptAndArrayElements. The result is true only if all elements are at or above 0.
 */
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler.SemanticAnalysis;

namespace NationalInstruments.VI.Dfir
{
    public class WaveformIsGreaterOrEqualTo0PluginNode : WaveformUnaryComparisonPluginNode, IOverloadGroup
    {
        /// <summary>
        /// Name given to the Boolean output terminal through CreateTerminalData.
        /// </summary>
        public const string ResultTerminalName = "x >= 0?";

        private WaveformIsGreaterOrEqualTo0PluginNode(Diagram diagram, PluginNodeTerminalInfo terminalData) :
            base(diagram, terminalData)
        { }

        private WaveformIsGreaterOrEqualTo0PluginNode(Diagram newParentDiagram, WaveformIsGreaterOrEqualTo0PluginNode nodeToCopy, NodeCopyInfo copyInfo) : 
            base(newParentDiagram, nodeToCopy, copyInfo)
        { }

        public static WaveformIsGreaterOrEqualTo0PluginNode Create(Diagram diagram)
        {
            PluginNodeTerminalInfo terminalInfo = CreateTerminalData(XTerminalIdentifier, ResultTerminalName, PFTypes.DoubleAnalogWaveform, PFTypes.Boolean);
            return new WaveformIsGreaterOrEqualTo0PluginNode(diagram, terminalInfo);
        }
        /// <summary>
        /// The new parent is cast to Diagram, so copying into a node that is not a Diagram throws
        /// InvalidCastException.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo) => new WaveformIsGreaterOrEqualTo0PluginNode((Diagram)newParentNode, this, copyInfo);

        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal inputTerminal, out Terminal outputTerminal)
        {
            var isGreaterOrEqualTo0Prim = IsGreaterOrEqualTo0Primitive.Create(diagram);

            WiringHelpers.WireTogether(inputTerminal, isGreaterOrEqualTo0Prim.XTerminal, SourceModelIdSource.NoSourceModelId);

            // Collapsing by AND means values {0, 2} give true, while {0, -1} give false because -1
            // fails the test.
            ScriptAndArrayElements(isGreaterOrEqualTo0Prim.IsXGreaterThanEqualTo0Terminal, out outputTerminal);
        }

        #region IOverloadGroup
        public Node OriginalNode { get; set; }
        /// <summary>
        /// OverloadGroupSubId is the type's full name, which keeps this class distinct within its
        /// group.
        /// </summary>
        public string OverloadGroup => "NI:IsGreaterOrEqualTo0";
        public string OverloadGroupSubId => typeof(WaveformIsGreaterOrEqualTo0PluginNode).ToString();
        #endregion
    }
}
