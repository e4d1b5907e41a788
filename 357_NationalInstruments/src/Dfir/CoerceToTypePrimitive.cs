/*
 * Describes a node that takes a value and a type input and gives a coerced value out, with all
 * three terminals declared as SolvaNia.Double. Its table lists the inputs first: index 0 is the
 * value, 1 is the type and 2 is the output. Create gives that table to the Primitive base,
 * CopyNodeInto clones the node under a new Diagram parent, and AcceptVisitor calls the visitor's
 * coerce method.
 */
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    public sealed class CoerceToTypePrimitive : Primitive
    {
        private CoerceToTypePrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        private CoerceToTypePrimitive(Diagram newParentDiagram, CoerceToTypePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static CoerceToTypePrimitive Create(Diagram diagram)
        {
            return new CoerceToTypePrimitive(diagram);
        }
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitCoerceToTypePrimitive(this);
        }
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new CoerceToTypePrimitive((Diagram) newParentNode, this, copyInfo);
        }
        /// <summary>
        /// These three indices follow the entry order of _terminalData.
        /// </summary>
        public Terminal ValueInTerminal => Terminals[0];

        public Terminal TypeTerminal => Terminals[1];

        public Terminal ValueOutTerminal => Terminals[2];

        /// <summary>
        /// Moving the "coerced x" output to the front would make ValueInTerminal return the output
        /// and shift the other two accessors by one.
        /// </summary>
        private static readonly List<CommonPluginNodeTerminalInfo> _terminalData = new List<CommonPluginNodeTerminalInfo>()
        {
            new CommonPluginNodeTerminalInfo
            {
                Name = "x",
                Direction = Direction.Input,
                Usage = TerminalUsage.Data,
                DataType = SolvaNia.Double,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "type",
                Direction = Direction.Input,
                Usage = TerminalUsage.Data,
                DataType = SolvaNia.Double,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "coerced x",
                Direction = Direction.Output,
                Usage = TerminalUsage.ConnectableInTerm,
                DataType = SolvaNia.Double,
            },
        };

        public override int ResourceId => 2402;
    }
}
