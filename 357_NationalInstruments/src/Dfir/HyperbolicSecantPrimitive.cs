/*
 * Defines a diagram node computing sech(x) for one Double input, exposed as one Double output.
 * Construction goes through Create, duplication through CopyNodeInto and the private copy
 * constructor, and processing through AcceptVisitor's call back into the visitor; there is no
 * per-node state besides the base class.
 */
using NationalInstruments.CommonModel;

namespace NationalInstruments.Dfir
{
    ///<summary>Primitive that returns the hyperbolic secant of the input value.</summary>
    public sealed class HyperbolicSecantPrimitive : Primitive
    {
        /// <summary>
        /// The terminal table is static, so every node shares it; static initialization finishes
        /// before this constructor first runs.
        /// </summary>
        private HyperbolicSecantPrimitive(Diagram diagram) : base(diagram, _terminalData)
        { }

        private HyperbolicSecantPrimitive(Diagram newParentDiagram, HyperbolicSecantPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        { }

        /// <summary>Creates a new instance of the <see cref="HyperbolicSecantPrimitive"/> object.</summary>
        public static HyperbolicSecantPrimitive Create(Diagram diagram)
        {
            return new HyperbolicSecantPrimitive(diagram);
        }

        ///<inheritdoc/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Calls the visitor method specific to this primitive, letting visitors handle each
            // node type separately.
            visitor.VisitHyperbolicSecantPrimitive(this);
        }

        ///<inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new HyperbolicSecantPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>Gets the output terminal of the primitive.</summary>
        public Terminal OutputTerminal
        {
            // Index 0 holds the sech(x) output because it is the first entry in _terminalData.
            get { return Terminals[0]; }
        }

        /// <summary>Gets the input terminal of the primitive.</summary>
        public Terminal InputTerminal
        {
            get { return Terminals[1]; }
        }

        static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
        {
            new CommonPluginNodeTerminalInfo {Name = "sech(x)", Direction = Direction.Output, Usage = TerminalUsage.Data, DataType = DataTypes.SolvaNia.Double},
            new CommonPluginNodeTerminalInfo {Name = "x", Direction = Direction.Input, Usage = TerminalUsage.Argument, DataType = DataTypes.SolvaNia.Double}
        };

        public override int ResourceId => 23054;
    }
}
