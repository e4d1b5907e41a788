namespace NationalInstruments.Dfir
{
	/// <summary>
	/// Represents the power of 10 primitive.
	/// </summary>
	public sealed class PowerOf10Primitive : Primitive
	{
		#region Constructors and initialization

		/// <summary>
		/// The terminal table holds the output at index 0 and the input at index 1, which matches
		/// OutputTerminal and InputTerminal.
		/// </summary>
		private PowerOf10Primitive(Diagram diagram) : base(diagram, _terminalData)
		{
		}

		/// <summary>
		/// Copies through the base class only. The node has no fields of its own to duplicate.
		/// </summary>
		private PowerOf10Primitive(Diagram newParentDiagram, PowerOf10Primitive nodeToCopy, NodeCopyInfo copyInfo)
			: base(newParentDiagram, nodeToCopy, copyInfo)
		{
		}

		/// <summary>
		/// Static factory method, used to create new instances of the PowerOf10Primitive class.
		/// </summary>
		/// <param name="diagram"> Parent diagram. </param>
		/// <returns>
		/// An instance of the PowerOf10Primitive class that has been added to the
		/// parent diagram.
		/// </returns>
		public static PowerOf10Primitive Create(Diagram diagram)
		{
			// The only public way to build this node, because both constructors are private.
			return new PowerOf10Primitive(diagram);
		}

		#endregion

		#region Node and Visitor Overrides

		/// <summary>
		/// Accepts the specified visitor to traverse this PowerOf10Primitive.
		/// </summary>
		/// <param name="visitor"> The visitor to accept. </param>
		public override void AcceptVisitor(INodeVisitor visitor)
		{
			visitor.VisitPowerOf10Primitive(this);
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
			// newParentNode must be a Diagram, or the cast throws.
			return new PowerOf10Primitive((Diagram)newParentNode, this, copyInfo);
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
					// The output is listed before the input. The Terminals indices used by the
					// properties depend on this order. For example, an input x = 2 yields 100 on
					// this terminal.
					Name = "10^x",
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

		#endregion Primitive Specific API

		public override int ResourceId => 1212;
	}
}
