namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Represents the 'To Polar Coordinates' (Rectangular to Polar) primitive.
    /// </summary>
    public sealed class RealAndImaginaryToPolarPrimitive : Primitive
    {
        #region Constructors and initialization

        /// <summary>
        /// The outputs are theta then r, and the inputs are y then x. The properties read these
        /// fixed indices.
        /// </summary>
        private RealAndImaginaryToPolarPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// The copy constructor defers everything to the base class.
        /// </summary>
        private RealAndImaginaryToPolarPrimitive(Diagram newParentDiagram, RealAndImaginaryToPolarPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Static factory method, used to create new instances of the
        /// RealAndImaginaryToPolarPrimitive class.
        /// </summary>
        /// <param name="diagram"> Parent diagram. </param>
        /// <returns>
        /// An instance of the RealAndImaginaryToPolarPrimitive class that has been added to the
        /// parent diagram.
        /// </returns>
        public static RealAndImaginaryToPolarPrimitive Create(Diagram diagram)
        {
            // The public factory, because the constructors are private.
            return new RealAndImaginaryToPolarPrimitive(diagram);
        }

        #endregion

        #region Node and Visitor Overrides

        /// <summary>
        /// Accepts the specified visitor to traverse this RealAndImaginaryToPolarPrimitive.
        /// </summary>
        /// <param name="visitor"> The visitor to accept. </param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Dispatches to the visitor method for this type.
            visitor.VisitRealAndImaginaryToPolarPrimitive(this);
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
            // The new parent must be a Diagram for the cast to succeed.
            return new RealAndImaginaryToPolarPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        #endregion

        #region Primitive Specific API

        /// <summary>
        /// Gets the theta terminal of this primitive.
        /// </summary>
        public Terminal ThetaTerminal { get { return Terminals[0]; } }

        /// <summary>
        /// Gets the rho terminal of this primitive.
        /// </summary>
        public Terminal RhoTerminal { get { return Terminals[1]; } }

        /// <summary>
        /// Gets the imaginary terminal of this primitive.
        /// </summary>
        public Terminal ImaginaryTerminal { get { return Terminals[2]; } }

        /// <summary>
        /// Gets the real terminal of this primitive.
        /// </summary>
        public Terminal RealTerminal { get { return Terminals[3]; } }

        /// <summary>
        /// Terminal data for the primitive.
        /// </summary>
        private static readonly System.Collections.Generic.List<NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo> _terminalData = new System.Collections.Generic.List<NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo>
			{
				new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
				{
					// Theta is at index 0 and r at index 1, followed by y at 2 and x at 3. This is
					// the reverse of PolarToRealAndImaginaryPrimitive's layout, so the two tables
					// are not interchangeable.
					Name = "theta",
					Direction = NationalInstruments.Dfir.Direction.Output,
					Usage = NationalInstruments.Dfir.TerminalUsage.Output,
					DataType = NationalInstruments.DataTypes.SolvaNia.Double
				},

				new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
				{
					Name = "r",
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
    }
}
