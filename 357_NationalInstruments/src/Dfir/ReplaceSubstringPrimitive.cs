namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Represents the replace substring primitive.
    /// </summary>
    public sealed class ReplaceSubstringPrimitive : Primitive
    {
        #region Constructors and initialization

        /// <summary>
        /// Six terminals: two outputs first, then four inputs. The property indices depend on this
        /// order.
        /// </summary>
        private ReplaceSubstringPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// The copy is handled by the base class, since there are no extra fields.
        /// </summary>
        private ReplaceSubstringPrimitive(Diagram newParentDiagram, ReplaceSubstringPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Static factory method, used to create new instances of the ReplaceSubstringPrimitive class.
        /// </summary>
        /// <param name="diagram"> Parent diagram. </param>
        /// <returns>
        /// An instance of the ReplaceSubstringPrimitive class that has been added to the
        /// parent diagram.
        /// </returns>
        public static ReplaceSubstringPrimitive Create(Diagram diagram)
        {
            // The public factory, because the constructors are private.
            return new ReplaceSubstringPrimitive(diagram);
        }

        #endregion

        #region Node and Visitor Overrides

        /// <summary>
        /// Accepts the specified visitor to traverse this ReplaceSubstringPrimitive.
        /// </summary>
        /// <param name="visitor"> The visitor to accept. </param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Dispatches to the visitor method for this type.
            visitor.VisitReplaceSubstringPrimitive(this);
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
            // Casts the new parent to Diagram, which throws otherwise.
            return new ReplaceSubstringPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        #endregion

        #region Primitive Specific API

        /// <summary>
        /// Gets the replaced string terminal of this primitive.
        /// </summary>
        public Terminal ReplacedStringTerminal { get { return Terminals[0]; } }

        /// <summary>
        /// Gets the string out terminal of this primitive.
        /// </summary>
        public Terminal StringOutTerminal { get { return Terminals[1]; } }

        /// <summary>
        /// Gets the length terminal of this primitive.
        /// </summary>
        public Terminal LengthTerminal { get { return Terminals[2]; } }

        /// <summary>
        /// Gets the offset in terminal of this primitive.
        /// </summary>
        public Terminal OffsetInTerminal { get { return Terminals[3]; } }

        /// <summary>
        /// Gets the replacement string terminal of this primitive.
        /// </summary>
        public Terminal ReplacementStringTerminal { get { return Terminals[4]; } }

        /// <summary>
        /// Gets the string in terminal of this primitive.
        /// </summary>
        public Terminal StringInTerminal { get { return Terminals[5]; } }

        /// <summary>
        /// Terminal data for the primitive.
        /// </summary>
        private static readonly System.Collections.Generic.List<NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo> _terminalData = new System.Collections.Generic.List<NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo>
			{
				new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
				{
					// Outputs come first: the replaced substring at index 0 and the result string
					// at 1. Inputs follow: length at 2, offset at 3, the replacement substring at
					// 4 and the source string at 5. The names of the length, offset and substring
					// entries carry their defaults in parentheses. The offset default is 0.
					Name = "replaced substring",
					Direction = NationalInstruments.Dfir.Direction.Output,
					Usage = NationalInstruments.Dfir.TerminalUsage.Output,
					DataType = NationalInstruments.DataTypes.SolvaNia.String
				},

				new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
				{
					Name = "result string",
					Direction = NationalInstruments.Dfir.Direction.Output,
					Usage = NationalInstruments.Dfir.TerminalUsage.Output,
					DataType = NationalInstruments.DataTypes.SolvaNia.String
				},

				new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
				{
					Name = "length (len. of substring)",
					Direction = NationalInstruments.Dfir.Direction.Input,
					Usage = NationalInstruments.Dfir.TerminalUsage.Output,
					DataType = NationalInstruments.DataTypes.SolvaNia.Int32
				},

				new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
				{
					Name = "offset (0)",
					Direction = NationalInstruments.Dfir.Direction.Input,
					Usage = NationalInstruments.Dfir.TerminalUsage.Output,
					DataType = NationalInstruments.DataTypes.SolvaNia.Int32
				},

				new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
				{
					Name = "substring (\"\")",
					Direction = NationalInstruments.Dfir.Direction.Input,
					Usage = NationalInstruments.Dfir.TerminalUsage.Output,
					DataType = NationalInstruments.DataTypes.SolvaNia.String
				},

				new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
				{
					Name = "string",
					Direction = NationalInstruments.Dfir.Direction.Input,
					Usage = NationalInstruments.Dfir.TerminalUsage.Input,
					DataType = NationalInstruments.DataTypes.SolvaNia.String
				}
			};
        #endregion

        public Terminal OffsetTerminal => Terminals[3];
        public Terminal ReplacedSubstringTerminal => Terminals[0];
        public Terminal ResultStringTerminal => Terminals[1];
        public Terminal StringTerminal => Terminals[5];
        public Terminal SubstringTerminal => Terminals[4];

        public override int ResourceId => 3913;
    }
}
