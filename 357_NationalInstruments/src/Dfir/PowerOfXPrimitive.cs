namespace NationalInstruments.Dfir
{
	/// <summary>
	/// Represents the power of x primitive.
	/// </summary>
	public sealed class PowerOfXPrimitive : Primitive
	{
		#region Constructors and initialization

		/// <summary>
		/// The table order defines the indices used by OutputTerminal, XTerminal and YTerminal.
		/// </summary>
		private PowerOfXPrimitive(Diagram diagram) : base(diagram, _terminalData)
		{
		}

		/// <summary>
		/// The copy defers entirely to the base class, since there is no per-instance state.
		/// </summary>
		private PowerOfXPrimitive(Diagram newParentDiagram, PowerOfXPrimitive nodeToCopy, NodeCopyInfo copyInfo)
			: base(newParentDiagram, nodeToCopy, copyInfo)
		{
		}

		/// <summary>
		/// Static factory method, used to create new instances of the PowerOfXPrimitive class.
		/// </summary>
		/// <param name="diagram"> Parent diagram. </param>
		/// <returns>
		/// An instance of the PowerOfXPrimitive class that has been added to the
		/// parent diagram.
		/// </returns>
		public static PowerOfXPrimitive Create(Diagram diagram)
		{
			// The public factory, because the constructors are private.
			return new PowerOfXPrimitive(diagram);
		}

		#endregion

		#region Node and Visitor Overrides

		/// <summary>
		/// Accepts the specified visitor to traverse this PowerOfXPrimitive.
		/// </summary>
		/// <param name="visitor"> The visitor to accept. </param>
		public override void AcceptVisitor(INodeVisitor visitor)
		{
			// Dispatches to the visitor overload for this type.
			visitor.VisitPowerOfXPrimitive(this);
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
			return new PowerOfXPrimitive((Diagram)newParentNode, this, copyInfo);
		}

		#endregion

		#region Primitive Specific API

		/// <summary>
		/// Gets the output terminal of this primitive.
		/// </summary>
		public Terminal OutputTerminal { get { return Terminals[0]; } }

		/// <summary>
		/// Gets the x terminal of this primitive.
		/// </summary>
		public Terminal XTerminal { get { return Terminals[1]; } }

		/// <summary>
		/// Gets the y terminal of this primitive.
		/// </summary>
		public Terminal YTerminal { get { return Terminals[2]; } }

		/// <summary>
		/// Terminal data for the primitive.
		/// </summary>
		private static readonly NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[] _terminalData = new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[]
			{
				new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
				{
					// The result comes first, then base x at index 1 and exponent y at index 2.
					// For example, x = 2 and y = 3 yield 8. Swapping the x and y entries would
					// swap base and exponent for every caller of XTerminal and YTerminal.
					Name = "x^y",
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

				new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
				{
					Name = "y",
					Direction = NationalInstruments.Dfir.Direction.Input,
					Usage = NationalInstruments.Dfir.TerminalUsage.Input,
					DataType = NationalInstruments.DataTypes.SolvaNia.Double
				}
			};

		#endregion

		public Terminal XToTheYTerminal => Terminals[0];

		public override int ResourceId => 1213;
	}
}
