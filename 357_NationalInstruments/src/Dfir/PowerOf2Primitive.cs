namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Represents the power of 2 primitive.
    /// </summary>
    public sealed class PowerOf2Primitive : Primitive
    {
        #region Constructors and initialization

        /// <summary>
        /// Shares one static terminal table across every instance. Entry order defines the terminal
        /// indices.
        /// </summary>
        private PowerOf2Primitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// The copy constructor defers all copying to the base class. The node holds no extra
        /// state.
        /// </summary>
        private PowerOf2Primitive(Diagram newParentDiagram, PowerOf2Primitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Static factory method, used to create new instances of the PowerOf2Primitive class.
        /// </summary>
        /// <param name="diagram"> Parent diagram. </param>
        /// <returns>
        /// An instance of the PowerOf2Primitive class that has been added to the
        /// parent diagram.
        /// </returns>
        public static PowerOf2Primitive Create(Diagram diagram)
        {
            // The factory is the only public entry point, because both constructors are private.
            return new PowerOf2Primitive(diagram);
        }

        #endregion

        #region Node and Visitor Overrides

        /// <summary>
        /// Accepts the specified visitor to traverse this PowerOf2Primitive.
        /// </summary>
        /// <param name="visitor"> The visitor to accept. </param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitPowerOf2Primitive(this);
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
            // The cast requires the new parent to be a Diagram.
            return new PowerOf2Primitive((Diagram)newParentNode, this, copyInfo);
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

		/// <summary>
		/// Terminal data for the primitive.
		/// </summary>
		private static readonly NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[] _terminalData = new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[]
			{
				new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
				{
					// The output is at index 0 and x at index 1. For example, x = 3 yields 8 on
					// this terminal.
					Name = "2^x",
					Direction = NationalInstruments.Dfir.Direction.Output,
					Usage = NationalInstruments.Dfir.TerminalUsage.Output,
					DataType = NationalInstruments.DataTypes.SolvaNia.Double
				},

				new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
				{
					Name = "x",
					Direction = NationalInstruments.Dfir.Direction.Input,
					Usage = NationalInstruments.Dfir.TerminalUsage.Input,
					DataType = NationalInstruments.DataTypes.SolvaNia.Double
				},
            };

        #endregion

        public override int ResourceId => 1223;
    }
}
