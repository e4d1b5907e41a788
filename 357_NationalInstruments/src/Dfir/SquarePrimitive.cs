using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
	/// <summary>
	/// This class corresponds to the Square primitive.
	/// </summary>
	public sealed class SquarePrimitive : Primitive, IOverloadGroup
	{
		#region Private Fields
		/// <summary>
		/// The overload group for SquarePrimitive.
		/// </summary>
		public const string SquareOverloadGroup = "NI:Square";

		/// <summary>
		/// Output at index 0, input at index 1. SideIndex places the output on the Left and the
		/// input on the Right, each at position 0 on its side.
		/// </summary>
		private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
		{
			new CommonPluginNodeTerminalInfo
			{
				// Only the Double type is declared here; this class is part of the "NI:Square"
				// overload group.
				Name = $"x^2",
				Direction = Direction.Output,
				Usage = TerminalUsage.Data,
				DataType = SolvaNia.Double,
				SideIndex = new SideIndex(TerminalSide.Left, 0)
			},
			new CommonPluginNodeTerminalInfo
			{
				Name = $"x",
				Direction = Direction.Input,
				Usage = TerminalUsage.RequiredInput,
				DataType = SolvaNia.Double,
				SideIndex = new SideIndex(TerminalSide.Right, 0)
			}
		};

		#endregion

		#region Constructor

		/// <summary>
		/// Private; Create is the only way to build a fresh node.
		/// </summary>
		private SquarePrimitive(Diagram diagram)
			:  base(diagram, _terminalData)
		{
		}

		/// <summary>
		/// Copy path. OriginalNode is not set here.
		/// </summary>
		private SquarePrimitive(Diagram newParentDiagram, SquarePrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo) { }

		#endregion

		#region Static Method

		/// <summary>
		/// Create the Square Primitive.
		/// </summary>
		/// <param name="diagram">The diagram that will own this primitive.</param>
		/// <returns>A new Square Primitive.</returns>
		public static SquarePrimitive Create(Diagram diagram)
		{
			return new SquarePrimitive(diagram);
		}

		#endregion

		#region Abstract Methods Override

		public override void AcceptVisitor(INodeVisitor visitor)
		{
			visitor.VisitSquarePrimitive(this);
		}

		/// <inheritdoc />
		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The new parent must be a Diagram.
			return new SquarePrimitive((Diagram)newParentNode, this, copyInfo);
		}
		#endregion

		#region Terminals
		/// <summary>
		/// Gets the OutputNumber range terminal.
		/// </summary>
		public Terminal OutputTerminal => Terminals[0];
		
		/// <summary>
		/// Gets the InputNumber range terminal.
		/// </summary>
		public Terminal InputTerminal => Terminals[1];

		#endregion
		#region IOverloadGroup Members
		/// <inheritdoc />
		public string OverloadGroup => SquareOverloadGroup;

		/// <inheritdoc />
		public string OverloadGroupSubId
		{
			// The sub-id is the type's full name, so renaming or moving the class changes this
			// string.
			get { return typeof(SquarePrimitive).ToString(); }
		}

		/// <inheritdoc />
		public Node OriginalNode{ get; set; }
		#endregion

		public Terminal XSquaredTerminal => Terminals[0];
		public Terminal XTerminal => Terminals[1];

		public override int ResourceId => 23059;
	}
}
