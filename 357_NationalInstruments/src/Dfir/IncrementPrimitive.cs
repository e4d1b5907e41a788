/*
 * Defines a diagram node with one input x and one output x+1, both declared Double in its terminal
 * table. The node belongs to an overload group named by a constant and is identified further by
 * its full type name. A new node calls ClearTerminalTypes right after base construction, while a
 * copy made through CopyNodeInto skips that call.
 */
using System;
using NationalInstruments.CommonModel;
using NationalInstruments.Design;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    ///<summary>Primitive that computes the output by adding 1 to the input.</summary>
    public sealed class IncrementPrimitive : Primitive, IOverloadGroup
    {
        /// <summary>
        /// The name that identifies the overload group for the <see cref="IncrementPrimitive"/> primitive.
        /// </summary>
        public const string IncrementOverloadGroup = "NI:Increment";

        private IncrementPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
            // Called after the base constructor has run with _terminalData, because C# runs the
            // base constructor before this body.
            ClearTerminalTypes();
        }

        private IncrementPrimitive(Diagram newParentDiagram, IncrementPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        { }

        /// <summary>Creates a new instance of the <see cref="IncrementPrimitive"/> object.</summary>
        public static IncrementPrimitive Create(Diagram diagram)
        {
            return new IncrementPrimitive(diagram);
        }

        ///<inheritdoc/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitIncrementPrimitive(this);
        }

        ///<inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Throws InvalidCastException if newParentNode is not a Diagram.
            return new IncrementPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>Gets the output terminal of the primitive.</summary>
        public Terminal OutputTerminal
        {
            get { return Terminals[0]; }
        }

        /// <summary>Gets the x terminal of the primitive.</summary>
        public Terminal InputTerminal
        {
            get { return Terminals[1]; }
        }

        ///<inheritdoc/>
        public string OverloadGroup
        {
            get { return IncrementOverloadGroup; }
        }

        ///<inheritdoc/>
        public string OverloadGroupSubId
        {
            // Type.ToString gives the full name, NationalInstruments.Dfir.IncrementPrimitive.
            get { return typeof(IncrementPrimitive).ToString(); }
        }

        ///<inheritdoc/>
        public Node OriginalNode { get; set; }

        /// <summary>
        /// Output x+1 is entry 0 and input x is entry 1; SideIndex puts them on the left and right
        /// sides, each at position 0.
        /// </summary>
        static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
        {
            new CommonPluginNodeTerminalInfo {Name = "x+1", Direction = Direction.Output, Usage = TerminalUsage.Data, DataType = DataTypes.SolvaNia.Double, SideIndex = new SideIndex(TerminalSide.Left, 0)},
            new CommonPluginNodeTerminalInfo {Name = "x", Direction = Direction.Input, Usage = TerminalUsage.Argument, DataType = DataTypes.SolvaNia.Double, SideIndex = new SideIndex(TerminalSide.Right, 0)}
        };

        public override int ResourceId => 1057;

        /// <summary>
        /// Aliases for indices 0 and 1, the same terminals as OutputTerminal and InputTerminal.
        /// </summary>
        public Terminal XPlus1Terminal => Terminals[0];
        public Terminal XTerminal => Terminals[1];
    }
}
