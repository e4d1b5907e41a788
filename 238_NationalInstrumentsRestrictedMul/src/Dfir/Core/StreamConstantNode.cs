/*
 * Provides a source node with no inputs and one output that emits a fixed stream of values held in
 * a ParsedDataValues. The output's token count and block access pattern come from that data's
 * token count.
 */
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    public class StreamConstantNode : NodeExtension
    {
        public ParsedDataValues ParsedDataValues { get; }

        public Terminal ValueTerminal => Terminals[0];

        public override string GetTerminalName(Terminal terminal)
        {
            if (terminal == ValueTerminal)
            {
                // The terminal name for the single output is "Value", and any other terminal falls
                // back to the base name.
                return "Value";
            }

            return base.GetTerminalName(terminal);
        }

        public static StreamConstantNode Create(Diagram diagram, ParsedDataValues data, ValriTor dataType)
        {
            return new StreamConstantNode(diagram, data, dataType);
        }

        private StreamConstantNode(Diagram diagram, ParsedDataValues data, ValriTor dataType) : base(diagram)
        {
            AddSupportForLayer(DefinedLayers.DSPD);
            ParsedDataValues = data;
            // There are zero inputs and one output, so the output sits at index 0 for
            // ValueTerminal.
            AllocateAllTerminals(0, 1);
            ValueTerminal.DataType = dataType;
            ValueTerminal.SetTokenCount((uint)ParsedDataValues.NumberOfTokens);
            // The output produces all NumberOfTokens tokens in one block. ArrayToStreamNode uses
            // the same (0, count, 0) shape for its stream output.
            ValueTerminal.SetAccessPattern(new BlockAccessPattern(0, ParsedDataValues.NumberOfTokens, 0));
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new StreamConstantNode((Diagram)newParentNode, this, copyInfo);
        }

        private StreamConstantNode(Diagram newParentDiagram, StreamConstantNode nodeToCopy, NodeCopyInfo copyInfo) : base(
            newParentDiagram, nodeToCopy, copyInfo)
        {
            // The copy holds a reference to the same ParsedDataValues object, not a new parse.
            ParsedDataValues = nodeToCopy.ParsedDataValues;
        }
    }
}
