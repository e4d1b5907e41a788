namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Represents the 'To Complex' (Rectangular to Complex) primitive.
    /// </summary>
    public sealed class RealAndImaginaryToComplexPrimitive : Primitive
    {
        #region Constructors and initialization

        /// <summary>
        /// The output comes first, then the y input, then the x input. The property indices follow
        /// this order.
        /// </summary>
        private RealAndImaginaryToComplexPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// The copy is handled by the base class, since there is no extra state to carry over.
        /// </summary>
        private RealAndImaginaryToComplexPrimitive(Diagram newParentDiagram, RealAndImaginaryToComplexPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Static factory method, used to create new instances of the RealAndImaginaryToComplexPrimitive class.
        /// </summary>
        /// <param name="diagram"> Parent diagram. </param>
        /// <returns>
        /// An instance of the RealAndImaginaryToComplexPrimitive class that has been added to the
        /// parent diagram.
        /// </returns>
        public static RealAndImaginaryToComplexPrimitive Create(Diagram diagram)
        {
            // The public factory, because the constructors are private.
            return new RealAndImaginaryToComplexPrimitive(diagram);
        }

        #endregion

        #region Node and Visitor Overrides

        /// <summary>
        /// Accepts the specified visitor to traverse this RealAndImaginaryToComplexPrimitive.
        /// </summary>
        /// <param name="visitor"> The visitor to accept. </param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Dispatches to the visitor method for this type.
            visitor.VisitRealAndImaginaryToComplexPrimitive(this);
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
            // Casts the new parent to Diagram, which throws if it is not one.
            return new RealAndImaginaryToComplexPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        #endregion

        #region Primitive Specific API

        /// <summary>
        /// Gets the complex out terminal of this primitive.
        /// </summary>
        public Terminal ComplexOutTerminal { get { return Terminals[0]; } }

        /// <summary>
        /// Gets the imaginary terminal of this primitive.
        /// </summary>
        public Terminal ImaginaryTerminal { get { return Terminals[1]; } }

        /// <summary>
        /// Gets the real terminal of this primitive.
        /// </summary>
        public Terminal RealTerminal { get { return Terminals[2]; } }

        /// <summary>
        /// Terminal data for the primitive.
        /// </summary>
        private static readonly System.Collections.Generic.List<NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo> _terminalData = new System.Collections.Generic.List<NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo>
			{
				new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
				{
					// The only output that is ComplexDouble. The inputs are plain doubles, with y
					// as the imaginary part at index 1 and x as the real part at index 2. For
					// example, x = 3 and y = 4 give 3 + 4i.
					Name = "x + iy",
					Direction = NationalInstruments.Dfir.Direction.Output,
					Usage = NationalInstruments.Dfir.TerminalUsage.Output,
					DataType = NationalInstruments.DataTypes.SolvaNia.ComplexDouble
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
    }
}
