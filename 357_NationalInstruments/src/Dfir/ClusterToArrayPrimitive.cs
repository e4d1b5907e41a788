/*
 * Describes a node with a cluster input and an array output. Both are declared as SolvaNia.Void in
 * the terminal table, so the table itself gives neither terminal a concrete data type. Create
 * passes that table to the Primitive base, CopyNodeInto clones the node under a new Diagram
 * parent, and AcceptVisitor dispatches to the cluster-to-array visit method.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    public sealed class ClusterToArrayPrimitive : Primitive
    {
        private ClusterToArrayPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        private ClusterToArrayPrimitive(Diagram newParentDiagram, ClusterToArrayPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static ClusterToArrayPrimitive Create(Diagram diagram)
        {
            return new ClusterToArrayPrimitive(diagram);
        }
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitClusterToArrayPrimitive(this);
        }
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ClusterToArrayPrimitive((Diagram) newParentNode, this, copyInfo);
        }
        public Terminal OutputTerminal => Terminals[0];

        public Terminal InputTerminal => Terminals[1];

        /// <summary>
        /// Entry 0 is the output and entry 1 is the input. OutputTerminal and ArrayTerminal read
        /// index 0, while InputTerminal and ClusterTerminal read index 1, so this order must not
        /// change on its own.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = {
            new CommonPluginNodeTerminalInfo
            {
                Name = "array",
                Direction = Direction.Output,
                Usage = TerminalUsage.ConnectableInTerm,
                DataType = SolvaNia.Void,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "cluster",
                Direction = Direction.Input,
                Usage = TerminalUsage.Data,
                DataType = SolvaNia.Void,
            },
        };

        public Terminal ArrayTerminal => Terminals[0];
        public Terminal ClusterTerminal => Terminals[1];

        public override int ResourceId => 1169;
    }
}
