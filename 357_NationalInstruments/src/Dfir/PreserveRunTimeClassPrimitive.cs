namespace NationalInstruments.Dfir
{
	/// <summary>
	/// Represents the preserve run-time class primitive.
	/// </summary>
	public sealed class PreserveRunTimeClassPrimitive : Primitive
	{
		#region Constructors and initialization

		/// <summary>
		/// Five terminals: two outputs (object out, error out) followed by three inputs. Their
		/// indices are fixed by this table's order.
		/// </summary>
		private PreserveRunTimeClassPrimitive(Diagram diagram) : base(diagram, _terminalData)
		{
		}

		/// <summary>
		/// The copy constructor. Copying is handled entirely by the base class.
		/// </summary>
		private PreserveRunTimeClassPrimitive(Diagram newParentDiagram, PreserveRunTimeClassPrimitive nodeToCopy, NodeCopyInfo copyInfo)
			: base(newParentDiagram, nodeToCopy, copyInfo)
		{
		}

		/// <summary>
		/// Static factory method, used to create new instances of the PreserveRunTimeClassPrimitive class.
		/// </summary>
		/// <param name="diagram"> Parent diagram. </param>
		/// <returns>
		/// An instance of the PreserveRunTimeClassPrimitive class that has been added to the
		/// parent diagram.
		/// </returns>
		public static PreserveRunTimeClassPrimitive Create(Diagram diagram)
		{
			// The public factory, because the constructors are private.
			return new PreserveRunTimeClassPrimitive(diagram);
		}

		#endregion

		#region Node and Visitor Overrides

		/// <summary>
		/// Accepts the specified visitor to traverse this PreserveRunTimeClassPrimitive.
		/// </summary>
		/// <param name="visitor"> The visitor to accept. </param>
		public override void AcceptVisitor(INodeVisitor visitor)
		{
			// Dispatches to the visitor method for this type.
			visitor.VisitPreserveRunTimeClassPrimitive(this);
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
			return new PreserveRunTimeClassPrimitive((Diagram)newParentNode, this, copyInfo);
		}

		#endregion

		#region Primitive Specific API

		/// <summary>
		/// Gets the object out terminal of this primitive.
		/// </summary>
		public Terminal ObjectOutTerminal { get { return Terminals[0]; } }

		/// <summary>
		/// Gets the error out terminal of this primitive.
		/// </summary>
		public Terminal ErrorOutTerminal { get { return Terminals[1]; } }

		/// <summary>
		/// Gets the type terminal of this primitive.
		/// </summary>
		public Terminal TypeTerminal { get { return Terminals[2]; } }

		/// <summary>
		/// Gets the object in terminal of this primitive.
		/// </summary>
		public Terminal ObjectInTerminal { get { return Terminals[3]; } }

		/// <summary>
		/// Gets the error in terminal of this primitive.
		/// </summary>
		public Terminal ErrorInTerminal { get { return Terminals[4]; } }

		/// <summary>
		/// Terminal data for the primitive.
		/// </summary>
		private static readonly NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[] _terminalData = new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[]
			{
				new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
				{
					// Index 0 is object out and index 1 is error out. Index 2 is the entry named
					// "target object", which the TypeTerminal property returns. Index 3 is object
					// in and index 4 is error in. The three object terminals share the GObject
					// type, so only position tells them apart.
					Name = "object out",
					Direction = NationalInstruments.Dfir.Direction.Output,
					Usage = NationalInstruments.Dfir.TerminalUsage.Output,
					DataType = NationalInstruments.Compiler.TargetCommonTypes.GObject
				},

				new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
				{
					Name = "error out",
					Direction = NationalInstruments.Dfir.Direction.Output,
					Usage = NationalInstruments.Dfir.TerminalUsage.Output,
					DataType = NationalInstruments.DataTypes.SolvaNia.Error
				},

				new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
				{
					Name = "target object",
					Direction = NationalInstruments.Dfir.Direction.Input,
					Usage = NationalInstruments.Dfir.TerminalUsage.Input,
					DataType = NationalInstruments.Compiler.TargetCommonTypes.GObject
				},

				new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
				{
					Name = "object in",
					Direction = NationalInstruments.Dfir.Direction.Input,
					Usage = NationalInstruments.Dfir.TerminalUsage.Input,
					DataType = NationalInstruments.Compiler.TargetCommonTypes.GObject
				},

				new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
				{
					Name = "error in",
					Direction = NationalInstruments.Dfir.Direction.Input,
					Usage = NationalInstruments.Dfir.TerminalUsage.Output,
					DataType = NationalInstruments.DataTypes.SolvaNia.Error
				}
			};
		#endregion
	}
}
