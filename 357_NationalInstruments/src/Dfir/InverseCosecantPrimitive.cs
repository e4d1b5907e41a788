/*
 * Defines a diagram node with one Double input x and one Double output arccsc(x). Create makes new
 * nodes, CopyNodeInto copies them into another diagram through the private copy constructor, and
 * AcceptVisitor dispatches to the visitor's typed method; two pairs of accessors name the same two
 * terminals.
 */
using NationalInstruments.CommonModel;

namespace NationalInstruments.Dfir
{
    ///<summary>Primitive that returns the inverse cosecant of the input value.</summary>
    public sealed class InverseCosecantPrimitive : Primitive
    {
        /// <summary>
        /// _terminalData is static and initialized before any instance is constructed, so it is
        /// available here despite being declared lower.
        /// </summary>
        private InverseCosecantPrimitive(Diagram diagram) : base(diagram, _terminalData)
        { }

        private InverseCosecantPrimitive(Diagram newParentDiagram, InverseCosecantPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        { }

        /// <summary>Creates a new instance of the <see cref="InverseCosecantPrimitive"/> object.</summary>
        public static InverseCosecantPrimitive Create(Diagram diagram)
        {
            return new InverseCosecantPrimitive(diagram);
        }

        ///<inheritdoc/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitInverseCosecantPrimitive(this);
        }

        ///<inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Throws InvalidCastException if the new parent is not a Diagram.
            return new InverseCosecantPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>Gets the output terminal of the primitive.</summary>
        public Terminal OutputTerminal
        {
            get { return Terminals[0]; }
        }

        /// <summary>Gets the input terminal of the primitive.</summary>
        public Terminal InputTerminal
        {
            get { return Terminals[1]; }
        }

        /// <summary>
        /// Order fixes the indices: arccsc(x) output at 0, x input at 1.
        /// </summary>
        static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
        {
            new CommonPluginNodeTerminalInfo {Name = "arccsc(x)", Direction = Direction.Output, Usage = TerminalUsage.Data, DataType = DataTypes.SolvaNia.Double},
            new CommonPluginNodeTerminalInfo {Name = "x", Direction = Direction.Input, Usage = TerminalUsage.Argument, DataType = DataTypes.SolvaNia.Double}
        };

        /// <summary>
        /// Same terminals as OutputTerminal and InputTerminal, under names that match the labels.
        /// </summary>
        public Terminal ArccscOfXTerminal => Terminals[0];
        public Terminal XTerminal => Terminals[1];

        public override int ResourceId => 23050;
    }
}
