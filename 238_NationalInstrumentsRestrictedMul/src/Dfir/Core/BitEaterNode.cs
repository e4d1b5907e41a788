using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// The Bit Eater is a node type inserted into a DSP Diagram allowing the underlying compiler
    /// to treat inputs to the diagram as intermediate terminals that do not allocate memory.
    /// In LabVIEW, memory is allocated for diagram inputs even if they are not consumed by any node.
    /// This node, however, implicitly uses the input terminal so that LabVIEW doesn't allocate
    /// memory.
    /// </summary>
    public class BitEaterNode : NodeExtension
    {
        /// <summary>
        /// Creates a BitEater node.
        /// </summary>
        /// <param name="diagram">The diagram to build this node upon.</param>
        /// <param name="terminalToEat">The Dfir terminal to eat.</param>
        /// <returns>An instance of a bit eater node.</returns>
        public static BitEaterNode Create(Diagram diagram, Terminal terminalToEat)
        {
            return new BitEaterNode(diagram, terminalToEat);
        }

        /// <summary>
        /// Gets the input terminal for this node.
        /// </summary>
        public Terminal InputTerminal => Terminals[0];

        private BitEaterNode(Diagram diagram, Terminal terminalToEat) : base(diagram)
        {
            AddSupportForLayer(DefinedLayers.FrontPanelBinding);
            // One input and no outputs; InputTerminal reads Terminals[0], so this allocation must
            // come before any use of it.
            AllocateAllTerminals(1,0);
            var dfir = diagram.DfirRoot;
            var myActorAttributes = dfir.GetActorAttributes(this);
            var inputTerminalActorAttributes = dfir.GetActorAttributes(terminalToEat.ParentNode);
            // The bit eater takes on the actor attributes of the node that owns the consumed
            // terminal, and only then registers its own input in them.
            inputTerminalActorAttributes.CopyAttributeFieldsTo(myActorAttributes, new NodeCopyInfo());
            myActorAttributes.AddTerminal(InputTerminal);
            DspDiagramDfirUtilities.CloneTerminalAttributesToOtherTerminal(terminalToEat, InputTerminal);
            // The input gets the same data type as the terminal being consumed.
            InputTerminal.DataType = terminalToEat.DataType;
        }

        /// <summary>
        /// Copy ctor
        /// </summary>
        protected BitEaterNode(
        Diagram parentDiagram,
            NodeExtension nodeToCopy,
            NodeCopyInfo copyInfo) : base(parentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new BitEaterNode((Diagram)newParentNode, this, copyInfo);
        }
    }
}
