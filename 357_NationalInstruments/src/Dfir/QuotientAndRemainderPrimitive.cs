namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Represents the 'Quotient &amp; Remainder' primitive.
    /// </summary>
    public sealed class QuotientAndRemainderPrimitive : Primitive
    {
        #region Constructors and initialization

        /// <summary>
        /// The entry order in the table fixes the terminal indices. Note that the inputs are listed
        /// y before x.
        /// </summary>
        private QuotientAndRemainderPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// The copy is handled by the base class, since this node holds no extra fields.
        /// </summary>
        private QuotientAndRemainderPrimitive(Diagram newParentDiagram, QuotientAndRemainderPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Static factory method, used to create new instances of the QuotientAndRemainderPrimitive class.
        /// </summary>
        /// <param name="diagram"> Parent diagram. </param>
        /// <returns>
        /// An instance of the QuotientAndRemainderPrimitive class that has been added to the
        /// parent diagram.
        /// </returns>
        public static QuotientAndRemainderPrimitive Create(Diagram diagram)
        {
            // The public factory, because the constructors are private.
            return new QuotientAndRemainderPrimitive(diagram);
        }

        #endregion

        #region Node and Visitor Overrides

        /// <summary>
        /// Accepts the specified visitor to traverse this QuotientAndRemainderPrimitive.
        /// </summary>
        /// <param name="visitor"> The visitor to accept. </param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Dispatches to the visitor method for this type.
            visitor.VisitQuotientAndRemainderPrimitive(this);
        }

        /// <summary>
        /// Copies this Node into the specified Diagram.  This internal API is meant to be called by Diagram's
        /// CopyInto and CopyHelper methods.  If copying into a LoopDiagram, pass in the <paramref name="copyInfo" /> provided.
        /// Otherwise use NodeCopyInfo.StandardNodeCopyInfo as the parameter.
        /// </summary>
        /// <param name="newParentNode"> What will be the parent node of the copy (typically a diagram). </param>
        /// <param name="copyInfo"> Specialized copy information (such as whether the new functional node should be orphaned). </param>
        /// <returns> A copy of this node. </returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Casts the new parent to Diagram, which throws if it is any other node type.
            return new QuotientAndRemainderPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        #endregion

        #region Primitive Specific API

        /// <summary>
        /// Gets the quotient terminal of this primitive.
        /// </summary>
        public Terminal QuotientTerminal { get { return Terminals[0]; } }

        /// <summary>
        /// Gets the remainder terminal of this primitive.
        /// </summary>
        public Terminal RemainderTerminal { get { return Terminals[1]; } }

        /// <summary>
        /// Gets the y terminal of this primitive.
        /// </summary>
        public Terminal YTerminal { get { return Terminals[2]; } }

        /// <summary>
        /// Gets the x terminal of this primitive.
        /// </summary>
        public Terminal XTerminal { get { return Terminals[3]; } }

        /// <summary>
        /// Terminal data for the primitive.
        /// </summary>
        private static readonly System.Collections.Generic.List<NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo> _terminalData = new System.Collections.Generic.List<NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo>
			{
				new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
				{
					// The quotient is at index 0 and the remainder at index 1. The names give
					// floored semantics. For example, x = -7 and y = 2 give quotient floor(-3.5) =
					// -4 and remainder -7 - 2*(-4) = 1. The divisor y is at index 2, before the
					// dividend x at index 3.
					Name = "floor(x/y)",
					Direction = NationalInstruments.Dfir.Direction.Output,
					Usage = NationalInstruments.Dfir.TerminalUsage.Output,
					DataType = NationalInstruments.DataTypes.SolvaNia.Double
				},

				new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
				{
					Name = "x-y*floor(x/y)",
					Direction = NationalInstruments.Dfir.Direction.Output,
					Usage = NationalInstruments.Dfir.TerminalUsage.Output,
					DataType = NationalInstruments.DataTypes.SolvaNia.Double
				},

				new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
				{
					Name = "y",
					Direction = NationalInstruments.Dfir.Direction.Input,
					Usage = NationalInstruments.Dfir.TerminalUsage.Input,
					DataType = NationalInstruments.DataTypes.SolvaNia.Double
				},

				new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
				{
					Name = "x",
					Direction = NationalInstruments.Dfir.Direction.Input,
					Usage = NationalInstruments.Dfir.TerminalUsage.Input,
					DataType = NationalInstruments.DataTypes.SolvaNia.Double
				}
			};
        #endregion

        public override int ResourceId => 1056;
    }
}
