/*
 * Base for the waveform comparisons against 0. CheckInputType accepts an analog waveform or an
 * array of them and derives a Boolean output type from the input type. Subclasses script their
 * comparison primitive and pass its Boolean array to ScriptAndArrayElements, which reduces it to a
 * single Boolean.
 */
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler.SemanticAnalysis;

namespace NationalInstruments.VI.Dfir
{
    public abstract class WaveformUnaryComparisonPluginNode : WaveformUnaryPluginNode
    {
        public static string XTerminalIdentifier => "x";

        protected WaveformUnaryComparisonPluginNode(Diagram diagram, PluginNodeTerminalInfo terminals) :
            base(diagram, terminals)
        { }

        protected WaveformUnaryComparisonPluginNode(Diagram newParentDiagram, PluginNode nodeToCopy, NodeCopyInfo copyInfo) : 
            base(newParentDiagram, nodeToCopy, copyInfo)
            
        { }

        /// <summary>
        /// outputType is assigned before the test, so it is set even when a non-waveform input
        /// makes this return false.
        /// </summary>
        protected override bool CheckInputType(ValriTor inputType, out ValriTor outputType)
        {
            outputType = PFTypes.Boolean.MakeArrayUsingEphemeralFromTemplate(inputType);
            return inputType.GetElementTypeIfArray().IsAnalogWaveform();
        }

        protected override bool UpdateWaveformData => false;

        /// <summary>
        /// The AND primitive is placed on the diagram that owns booleanArrayTerminal, so that
        /// terminal must already belong to a diagram.
        /// </summary>
        protected static void ScriptAndArrayElements(Terminal booleanArrayTerminal, out Terminal outputTerminal)
        {
            var andArrayPrim = AndArrayElementsPrimitive.Create(booleanArrayTerminal.ParentDiagram);

            WiringHelpers.WireTogether(booleanArrayTerminal, andArrayPrim.BooleanArrayTerminal, SourceModelIdSource.NoSourceModelId);

            outputTerminal = andArrayPrim.LogicalANDTerminal;
        }
    }
}
