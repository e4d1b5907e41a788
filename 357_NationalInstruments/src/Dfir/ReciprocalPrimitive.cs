namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Represents the reciprocal primitive.
    /// </summary>
    public sealed class ReciprocalPrimitive : Primitive, IOverloadGroup
    {
        #region Constructors and initialization

        /// <summary>
        /// The table places 1/x on the right side and x on the left, at indices 0 and 1.
        /// </summary>
        private ReciprocalPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// OriginalNode is an auto-property on this class, and this constructor does not set it, so
        /// it stays null on the copy unless the caller assigns it.
        /// </summary>
        private ReciprocalPrimitive(Diagram newParentDiagram, ReciprocalPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Static factory method, used to create new instances of the ReciprocalPrimitive class.
        /// </summary>
        /// <param name="diagram"> Parent diagram. </param>
        /// <returns>
        /// An instance of the ReciprocalPrimitive class that has been added to the
        /// parent diagram.
        /// </returns>
        public static ReciprocalPrimitive Create(Diagram diagram)
        {
            // The public factory, because the constructors are private.
            return new ReciprocalPrimitive(diagram);
        }

        #endregion

        #region Node and Visitor Overrides

        /// <summary>
        /// Accepts the specified visitor to traverse this ReciprocalPrimitive.
        /// </summary>
        /// <param name="visitor"> The visitor to accept. </param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Dispatches to the visitor method for this type.
            visitor.VisitReciprocalPrimitive(this);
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
            // Throws InvalidCastException if newParentNode is not a Diagram.
            return new ReciprocalPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        #endregion

        #region Primitive Specific API

        /// <summary>
        /// Gets the output terminal of this primitive.
        /// </summary>
        public Terminal OutputTerminal { get { return Terminals[0]; } }

        /// <summary>
        /// Gets the input terminal of this primitive.
        /// </summary>
        public Terminal InputTerminal { get { return Terminals[1]; } }

        #endregion

        #region IOverloadGroup

        /// <summary>
        /// This is a string identifying the grouping of overload/overriding functions to which this node belongs.
        /// It is used to determine whether this function can substitute for an overloaded function whenever the
        /// overloaded function's inputs are only coercable to this.
        /// </summary>
        public string OverloadGroup
        {
            // Every instance reports the same constant group, so all reciprocal nodes belong to
            // one overload group.
            get
            {
                return ReciprocalOverloadGroup;
            }
        }

        /// <summary>
        /// The name of the primitive used to create this.
        /// </summary>
        public string OverloadGroupSubId
        {
            get
            {
                // Returns the full type name of ReciprocalPrimitive, namespace included, so the
                // value stays the same however the node was created.
                return typeof(ReciprocalPrimitive).ToString();
            }
        }

        /// <summary>
        /// Returns the ReciprocalPrimitive that this IOverloadGroup unique identifier refers to.
        /// This should be cast to the specific type that is used to construct this IOverloadGroup.
        /// </summary>
        public Node OriginalNode
        {
            // This is a plain auto-property. Nothing in this class sets it, so it stays null until
            // a caller assigns it.
            get;
            set;
        }

        /// <summary>
        /// This is the constant used as the OverloadGroup property value for this primitive.
        /// </summary>
        public const string ReciprocalOverloadGroup = "NI:Reciprocal";

        #endregion IOverloadGroup

		/// <summary>
		/// Terminal data for the primitive.
		/// </summary>
		private static readonly NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[] _terminalData = new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[]
			{
				new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
				{
					// Unlike the other tables here, this one pins each terminal to a side, with
					// the output on the right and the input on the left.
					Name = "1/x",
					Direction = NationalInstruments.Dfir.Direction.Output,
					Usage = NationalInstruments.Dfir.TerminalUsage.Output,
					DataType = NationalInstruments.DataTypes.SolvaNia.Double,
					SideIndex = new NationalInstruments.CommonModel.SideIndex(NationalInstruments.CommonModel.TerminalSide.Right),
				},

				new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
				{
					Name = "x",
					Direction = NationalInstruments.Dfir.Direction.Input,
					Usage = NationalInstruments.Dfir.TerminalUsage.Input,
					DataType = NationalInstruments.DataTypes.SolvaNia.Double,
					SideIndex = new NationalInstruments.CommonModel.SideIndex(NationalInstruments.CommonModel.TerminalSide.Left),
				}
			};

        public override int ResourceId => 1059;

        public Terminal OneDividedByXTerminal => Terminals[0];
        public Terminal XTerminal => Terminals[1];
    }
}
