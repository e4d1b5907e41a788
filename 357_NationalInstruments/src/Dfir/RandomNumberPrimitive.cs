namespace NationalInstruments.Dfir
{
	/// <summary>
	/// Represents the Random Number primitive.
	/// </summary>
	public sealed class RandomNumberPrimitive : Primitive
	{
		#region Constructors and initialization

		/// <summary>
		/// The single output terminal is at index 0.
		/// </summary>
		private RandomNumberPrimitive(Diagram diagram) : base(diagram, _terminalData)
		{
		}

		/// <summary>
		/// The copy is handled by the base class. No instance state is added here.
		/// </summary>
		private RandomNumberPrimitive(Diagram newParentDiagram, RandomNumberPrimitive nodeToCopy, NodeCopyInfo copyInfo)
			: base(newParentDiagram, nodeToCopy, copyInfo)
		{
		}

		/// <summary>
		/// Static factory method, used to create new instances of the RandomNumberPrimitive class.
		/// </summary>
		/// <param name="diagram"> Parent diagram. </param>
		/// <returns>
		/// An instance of the RandomNumberPrimitive class that has been added to the
		/// parent diagram.
		/// </returns>
		public static RandomNumberPrimitive Create(Diagram diagram)
		{
			// The public factory, because the constructors are private.
			return new RandomNumberPrimitive(diagram);
		}

		#endregion

		#region Node and Visitor Overrides

		/// <summary>
		/// Accepts the specified visitor to traverse this RandomNumberPrimitive.
		/// </summary>
		/// <param name="visitor"> The visitor to accept. </param>
		public override void AcceptVisitor(INodeVisitor visitor)
		{
			// Dispatches to the visitor method for this type.
			visitor.VisitRandomNumberPrimitive(this);
		}

		/// <summary>
		/// Deprecated. Gets the runtime behavior flags for this node.
		/// </summary>
		public override RuntimeBehaviorFlags RuntimeBehavior
		{
			// Unlike the other primitives, this node reports ReliesOnRuntimeState, because its
			// output is not a function of its inputs. Passes that read this flag must not treat
			// two evaluations as interchangeable.
			get { return RuntimeBehaviorFlags.ReliesOnRuntimeState; }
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
			return new RandomNumberPrimitive((Diagram)newParentNode, this, copyInfo);
		}

		#endregion

		#region Primitive Specific API

		/// <summary>
		/// Gets the output terminal of this primitive.
		/// </summary>
		public Terminal OutputTerminal { get { return Terminals[0]; } }

		/// <summary>
		/// Terminal data for the primitive.
		/// </summary>
		private static readonly NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[] _terminalData = new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[]
			{
				new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
				{
					// The node has no inputs, so this single output is its only terminal.
					Name = "number (0 to 1)",
					Direction = NationalInstruments.Dfir.Direction.Output,
					Usage = NationalInstruments.Dfir.TerminalUsage.Output,
					DataType = NationalInstruments.DataTypes.SolvaNia.Double
				}
			};
		#endregion
	}
}
