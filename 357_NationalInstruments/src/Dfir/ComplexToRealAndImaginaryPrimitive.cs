/*
 * Describes a node that splits one complex-double input into real and imaginary double outputs and
 * joins an overload group through IOverloadGroup. Its table orders the input first, then the x and
 * y outputs. SideIndex places the input on the right and the outputs on the left at positions 0
 * and 1. Create and CopyNodeInto build instances from that table or from an existing node, and
 * AcceptVisitor dispatches to the matching visit method.
 */
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    public sealed class ComplexToRealAndImaginaryPrimitive : Primitive, IOverloadGroup
    {
        public const string ComplexToRealAndImaginaryOverloadGroup = "NI:ComplexToRealAndImaginary";

        private ComplexToRealAndImaginaryPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        private ComplexToRealAndImaginaryPrimitive(Diagram newParentDiagram, ComplexToRealAndImaginaryPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static ComplexToRealAndImaginaryPrimitive Create(Diagram diagram)
        {
            return new ComplexToRealAndImaginaryPrimitive(diagram);
        }
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitComplexToRealAndImaginaryPrimitive(this);
        }
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ComplexToRealAndImaginaryPrimitive((Diagram) newParentNode, this, copyInfo);
        }
        /// <summary>
        /// Index 0 is the "x + iy" input, 1 is the "x" output and 2 is the "y" output. These
        /// indices and the order of _terminalData must change together.
        /// </summary>
        public Terminal ComplexInTerminal => Terminals[0];

        public Terminal RealTerminal => Terminals[1];

        public Terminal ImaginaryTerminal => Terminals[2];

        public string OverloadGroup { get { return ComplexToRealAndImaginaryOverloadGroup; } }
        /// <summary>
        /// Returns the namespace-qualified class name,
        /// "NationalInstruments.Dfir.ComplexToRealAndImaginaryPrimitive", which is the same for
        /// every instance.
        /// </summary>
        public string OverloadGroupSubId { get { return typeof (ComplexToRealAndImaginaryPrimitive).ToString(); } }
        public Node OriginalNode { get; set; }

        /// <summary>
        /// Left and right sides are numbered separately, so the input and the first output both sit
        /// at position 0.
        /// </summary>
        private static readonly List<CommonPluginNodeTerminalInfo> _terminalData = new List<CommonPluginNodeTerminalInfo>()
        {
            new CommonPluginNodeTerminalInfo
            {
                Name = "x + iy",
                Direction = Direction.Input,
                Usage = TerminalUsage.Data,
                DataType = SolvaNia.ComplexDouble,
                SideIndex = new SideIndex(TerminalSide.Right, 0),
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "x",
                Direction = Direction.Output,
                Usage = TerminalUsage.ConnectableInTerm,
                DataType = SolvaNia.Double,
                SideIndex = new SideIndex(TerminalSide.Left, 0),
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "y",
                Direction = Direction.Output,
                Usage = TerminalUsage.ConnectableInTerm,
                DataType = SolvaNia.Double,
                SideIndex = new SideIndex(TerminalSide.Left, 1),
            },
        };
    }
}
