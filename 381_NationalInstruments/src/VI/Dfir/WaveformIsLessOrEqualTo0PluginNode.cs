/*
 * Implements a one-input node that tests whether a waveform's values are less than or equal to
 * zero and yields a Boolean. `Create` builds the terminal set with a Double waveform input and a
 * Boolean result. During decomposition, `ScriptPrimitiveCode` wires the incoming terminal into an
 * `IsLessOrEqualTo0Primitive` and passes that primitive's output to the base class's
 * `ScriptAndArrayElements`, which supplies the final output terminal. The `IOverloadGroup` members
 * give a fixed group name and use the class's full type name as the sub-id.
 */
using System;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.Dfir
{
    public class WaveformIsLessOrEqualTo0PluginNode : WaveformUnaryComparisonPluginNode, IOverloadGroup
    {
        /// <summary>
        /// Passed as the result terminal's name when `Create` builds the terminal data.
        /// </summary>
        public const string ResultTerminalName = "x <= 0?";

        private WaveformIsLessOrEqualTo0PluginNode(Diagram diagram, PluginNodeTerminalInfo terminalData) 
            : base(diagram, terminalData)
        {
        }
        private WaveformIsLessOrEqualTo0PluginNode(Diagram newParentDiagram,
            WaveformIsLessOrEqualTo0PluginNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static WaveformIsLessOrEqualTo0PluginNode Create(Diagram diagram)
        {
            PluginNodeTerminalInfo terminalData =
                WaveformUnaryPluginNode.CreateTerminalData(XTerminalIdentifier, ResultTerminalName,
                PFTypes.DoubleAnalogWaveform, PFTypes.Boolean);

            return new WaveformIsLessOrEqualTo0PluginNode(diagram, terminalData);
        }

        /// <summary>
        /// Copies go through the private copy constructor; `newParentNode` must be a `Diagram`, or
        /// the cast throws.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new WaveformIsLessOrEqualTo0PluginNode((Diagram)newParentNode, this, copyInfo);
        }

        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal inputTerminal, out Terminal outputTerminal)
        {
            var isLessOrEqualTo0Prim = IsLessOrEqualTo0Primitive.Create(diagram);

            WiringHelpers.WireTogether(inputTerminal, isLessOrEqualTo0Prim.XTerminal, SourceModelIdSource.NoSourceModelId);

            // The output terminal comes from `ScriptAndArrayElements`, not directly from the
            // primitive.
            ScriptAndArrayElements(isLessOrEqualTo0Prim.IsXLessThanEqualTo0Terminal, out outputTerminal);
        }


        #region IOverloadGroup Members

        public Node OriginalNode
        {
            get;
            set;
        }
        public string OverloadGroup
        {
            get { return "NI:IsLessOrEqualTo0"; }
        }
        public string OverloadGroupSubId
        {
            // Yields the namespace-qualified class name, e.g.
            // "NationalInstruments.VI.Dfir.WaveformIsLessOrEqualTo0PluginNode".
            get { return typeof(WaveformIsLessOrEqualTo0PluginNode).ToString(); }
        }
        #endregion
    }
}
