/*
 * Describes a node that splits one complex-double input into two double outputs, r and theta, and
 * joins an overload group through IOverloadGroup. Its table puts the input first at index 0, then
 * the two outputs. SideIndex places the input on the right side and the outputs on the left at
 * positions 0 and 1. Create and CopyNodeInto build instances from that table or from an existing
 * node.
 */
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    public sealed class ComplexToPolarPrimitive : Primitive, IOverloadGroup
    {
        public const string ComplexToPolarOverloadGroup = "NI:ComplexToPolar";

        private ComplexToPolarPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        private ComplexToPolarPrimitive(Diagram newParentDiagram, ComplexToPolarPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static ComplexToPolarPrimitive Create(Diagram diagram)
        {
            return new ComplexToPolarPrimitive(diagram);
        }
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitComplexToPolarPrimitive(this);
        }
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ComplexToPolarPrimitive((Diagram) newParentNode, this, copyInfo);
        }
        /// <summary>
        /// ComplexInTerminal is index 0, the input. RhoTerminal and ThetaTerminal are outputs 1 and
        /// 2, matching the entry order in _terminalData.
        /// </summary>
        public Terminal ComplexInTerminal => Terminals[0];

        public Terminal RhoTerminal => Terminals[1];

        public Terminal ThetaTerminal => Terminals[2];

        public string OverloadGroup { get { return ComplexToPolarOverloadGroup; } }
        /// <summary>
        /// Yields "NationalInstruments.Dfir.ComplexToPolarPrimitive", which is the same for every
        /// instance and varies only by class.
        /// </summary>
        public string OverloadGroupSubId { get { return typeof (ComplexToPolarPrimitive).ToString(); } }
        public Node OriginalNode { get; set; }

        /// <summary>
        /// Each side is numbered on its own, so the input and the r output both sit at position 0.
        /// </summary>
        private static readonly List<CommonPluginNodeTerminalInfo> _terminalData = new List<CommonPluginNodeTerminalInfo>()
        {
            new CommonPluginNodeTerminalInfo
            {
                Name = "r * e^(i*theta)",
                Direction = Direction.Input,
                Usage = TerminalUsage.Data,
                DataType = SolvaNia.ComplexDouble,
                SideIndex = new SideIndex(TerminalSide.Right, 0),
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "r",
                Direction = Direction.Output,
                Usage = TerminalUsage.ConnectableInTerm,
                DataType = SolvaNia.Double,
                SideIndex = new SideIndex(TerminalSide.Left, 0),
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "theta",
                Direction = Direction.Output,
                Usage = TerminalUsage.ConnectableInTerm,
                DataType = SolvaNia.Double,
                SideIndex = new SideIndex(TerminalSide.Left, 1),
            },
        };

        /// <summary>
        /// RTerminal repeats RhoTerminal at index 1, and RTimesEToTheITimesThetaTerminal repeats
        /// ComplexInTerminal at index 0.
        /// </summary>
        public Terminal RTerminal => Terminals[1];
        public Terminal RTimesEToTheITimesThetaTerminal => Terminals[0];

        public override int ResourceId => 1045;
    }
}
