/*
 * Describes a node with one complex-double input and one complex-double output that also joins an
 * overload group through IOverloadGroup. The group name is a fixed constant and the sub-id is the
 * class's full type name, so every instance reports the same pair. Create and CopyNodeInto build
 * instances from the terminal table or from an existing node. AcceptVisitor sends visitors to
 * their conjugate-specific method.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    public sealed class ComplexConjugatePrimitive : Primitive, IOverloadGroup
    {
        public const string ComplexConjugateOverloadGroup = "NI:ComplexConjugate";

        private ComplexConjugatePrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        private ComplexConjugatePrimitive(Diagram newParentDiagram, ComplexConjugatePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static ComplexConjugatePrimitive Create(Diagram diagram)
        {
            return new ComplexConjugatePrimitive(diagram);
        }
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitComplexConjugatePrimitive(this);
        }
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ComplexConjugatePrimitive((Diagram) newParentNode, this, copyInfo);
        }
        public Terminal OutputTerminal => Terminals[0];

        public Terminal InputTerminal => Terminals[1];

        public string OverloadGroup { get { return ComplexConjugateOverloadGroup; } }
        /// <summary>
        /// Type.ToString gives the namespace-qualified name, here
        /// "NationalInstruments.Dfir.ComplexConjugatePrimitive".
        /// </summary>
        public string OverloadGroupSubId { get { return typeof (ComplexConjugatePrimitive).ToString(); } }
        /// <summary>
        /// A plain settable property that nothing in this class assigns.
        /// </summary>
        public Node OriginalNode { get; set; }

        /// <summary>
        /// The output is placed on TerminalSide.Left and the input on TerminalSide.Right, each at
        /// position 0 on its own side.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = {
            new CommonPluginNodeTerminalInfo
            {
                Name = "x - iy",
                Direction = Direction.Output,
                Usage = TerminalUsage.ConnectableInTerm,
                DataType = SolvaNia.ComplexDouble,
                SideIndex = new SideIndex(TerminalSide.Left, 0),
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "x + iy",
                Direction = Direction.Input,
                Usage = TerminalUsage.Data,
                DataType = SolvaNia.ComplexDouble,
                SideIndex = new SideIndex(TerminalSide.Right, 0),
            },
        };

        /// <summary>
        /// XMinusIyTerminal and XPlusIyTerminal return the same terminals as OutputTerminal and
        /// InputTerminal.
        /// </summary>
        public Terminal XMinusIyTerminal => Terminals[0];
        public Terminal XPlusIyTerminal => Terminals[1];

        public override int ResourceId => 1048;
    }
}
