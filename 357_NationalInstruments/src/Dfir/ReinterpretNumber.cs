using NationalInstruments.DataTypes;
namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Represents the Reinterpret Number primitive.
    /// </summary>
    public sealed class ReinterpretNumber : Primitive
    {
        /// <summary>
        /// Defaults to false. Create, the two-argument DeprecatedCreate and the copy constructor assign it.
        /// </summary>
        private bool _restrictToSameWordLength;

        #region Constructors and initialization

        /// <summary>
        /// The terminal order is data in, type, then data out. The output is last, unlike most
        /// primitives here.
        /// </summary>
        private ReinterpretNumber(Diagram diagram) : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// This constructor copies _restrictToSameWordLength from the source node.
        /// </summary>
        private ReinterpretNumber(Diagram newParentDiagram, ReinterpretNumber nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            _restrictToSameWordLength = nodeToCopy._restrictToSameWordLength;
        }

        /// <summary>
        /// Static factory method, used to create new instances of the ReinterpretNumber class.
        /// </summary>
        /// <param name="diagram"> Parent diagram. </param>
        /// <returns>
        /// An instance of the ReinterpretNumber class that has been added to the
        /// parent diagram.
        /// </returns>
        [System.Obsolete("Use Create(Diagram) instead. RestrictToSameWordLength property is not required to use in Code Nodes anymore")]
        public static ReinterpretNumber DeprecatedCreate(Diagram diagram)
        {
            // Leaves _restrictToSameWordLength at its default of false.
            return new ReinterpretNumber(diagram);
        }

        /// <summary>
        /// Static factory method, used to create new instances of the ReinterpretNumber class.
        /// </summary>
        /// <remarks> This method defined only for backwards compatibility with deprecated LabVIEW primitive </remarks>
        /// <param name="diagram"> Parent diagram. </param>
        /// <param name="restrictToSameWordLength"> Flag that determines whether to restrict to same word length. </param>
        /// <returns>
        /// An instance of the ReinterpretNumber class that has been added to the
        /// parent diagram.
        /// </returns>
        [System.Obsolete("Use Create(Diagram) instead. RestrictToSameWordLength property is not required to use in Code Nodes anymore")]
        public static ReinterpretNumber DeprecatedCreate(Diagram diagram, bool restrictToSameWordLength)
        {
            // Keeps whatever flag value the caller passes, for compatibility.
            return new ReinterpretNumber(diagram)
            {
                _restrictToSameWordLength = restrictToSameWordLength
            };
        }

        /// <summary>
        /// Static factory method, used to create new instances of the ReinterpretNumber class.
        /// </summary>
        /// <param name="diagram"> Parent diagram. </param>
        /// <returns>
        /// An instance of the ReinterpretNumber class that has been added to the
        /// parent diagram.
        /// </returns>
        public static ReinterpretNumber Create(Diagram diagram)
        {
            // Always sets the flag to true. This is the only factory that is not marked obsolete.
            return new ReinterpretNumber(diagram)
            {
                _restrictToSameWordLength = true
            };
        }

        #endregion

        #region Node and Visitor Overrides

        /// <summary>
        /// Accepts the specified visitor to traverse this ReinterpretNumber.
        /// </summary>
        /// <param name="visitor"> The visitor to accept. </param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Dispatches to the visitor method for this type.
            visitor.VisitReinterpretNumber(this);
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
            return new ReinterpretNumber((Diagram)newParentNode, this, copyInfo);
        }

        #endregion

        #region Primitive Specific API

        /// <summary>
        /// Gets the value in terminal of this primitive.
        /// </summary>
        public Terminal ValueInTerminal { get { return Terminals[0]; } }

        /// <summary>
        /// Gets the type terminal of this primitive.
        /// </summary>
        public Terminal TypeTerminal { get { return Terminals[1]; } }

        /// <summary>
        /// Gets the value out terminal of this primitive.
        /// </summary>
        public Terminal ValueOutTerminal { get { return Terminals[2]; } }

        /// <summary>
        /// Gets a value indicating whether to restrict to same word length.
        /// </summary>
        [System.Obsolete("Do not use this property. It is used for backward compatibility with Graphical Code Node interpretation")]
        public bool RestrictToSameWordLength
        {
            // Returns the value fixed at creation. The property has no setter.
            get
            {
                return _restrictToSameWordLength;
            }
        }

		/// <summary>
		/// Terminal data for the primitive.
		/// </summary>
		private static readonly NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[] _terminalData = new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[]
			{
				new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
				{
					// The input is declared as an 8-bit signed fixed-point value whose integer
					// word length is the whole word. The output at index 2 is declared Int16.
					Name = "data in",
					Direction = NationalInstruments.Dfir.Direction.Input,
					Usage = NationalInstruments.Dfir.TerminalUsage.Input,
					DataType = NationalInstruments.DataTypes.SolvaNia.Factory.MakeFixedPointSpecifyWordLength(true, 8, 8)
				},

				new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
				{
					Name = "type",
					Direction = NationalInstruments.Dfir.Direction.Input,
					Usage = NationalInstruments.Dfir.TerminalUsage.Output,
					DataType = NationalInstruments.DataTypes.SolvaNia.Int16
				},

				new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
				{
					Name = "data out",
					Direction = NationalInstruments.Dfir.Direction.Output,
					Usage = NationalInstruments.Dfir.TerminalUsage.Output,
					DataType = NationalInstruments.DataTypes.SolvaNia.Int16
				}
			};
        #endregion
    }
}
