/*
 * Describes a diagram node with one Boolean input and one Int16 output. Create is the only public
 * way to build one, and it hands the static terminal table to the Primitive base. CopyNodeInto
 * rebuilds the node under a new parent through the copying constructor, and AcceptVisitor sends
 * visitors to their Boolean-specific visit method.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    public sealed class BooleanTo0Or1Primitive : Primitive
    {
        /// <summary>
        /// The static _terminalData is initialized before any instance constructor runs. It is
        /// therefore ready when passed to the base here, even though it is declared further down.
        /// </summary>
        private BooleanTo0Or1Primitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        private BooleanTo0Or1Primitive(Diagram newParentDiagram, BooleanTo0Or1Primitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static BooleanTo0Or1Primitive Create(Diagram diagram)
        {
            return new BooleanTo0Or1Primitive(diagram);
        }
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitBooleanTo0Or1Primitive(this);
        }
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The explicit cast throws InvalidCastException if newParentNode is not a Diagram.
            return new BooleanTo0Or1Primitive((Diagram) newParentNode, this, copyInfo);
        }
        public Terminal OutputTerminal => Terminals[0];

        public Terminal InputTerminal => Terminals[1];

        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = {
            new CommonPluginNodeTerminalInfo
            {
                Name = "0, 1",
                Direction = Direction.Output,
                Usage = TerminalUsage.ConnectableInTerm,
                DataType = SolvaNia.Int16,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "Boolean",
                Direction = Direction.Input,
                Usage = TerminalUsage.Data,
                DataType = SolvaNia.Boolean,
            },
        };

        public override int ResourceId => 1167;

        /// <summary>
        /// BooleanTerminal and ZeroOrOneTerminal return the same terminals as InputTerminal and
        /// OutputTerminal, at indices 1 and 0.
        /// </summary>
        public Terminal BooleanTerminal => Terminals[1];
        public Terminal ZeroOrOneTerminal => Terminals[0];
    }
}
