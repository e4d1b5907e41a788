using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
	/// <summary>
	/// This class corresponds to the SquareRoot primitive.
	/// </summary>
	public sealed class SquareRootPrimitive : Primitive, IOverloadGroup
	{
		#region Private Fields
		/// <summary>
		/// The overload group for SquareRootPrimitive.
		/// </summary>
		public const string SquareRootOverloadGroup = "NI:SquareRoot";

		/// <summary>
		/// Output at index 0 on the Left, input at index 1 on the Right, matching the accessors
		/// below.
		/// </summary>
		private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
		{
			new CommonPluginNodeTerminalInfo
			{
				// Declared as Double; the node is grouped under "NI:SquareRoot".
				Name = $"sqrt(x)",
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
		/// Private; Create is the only way to construct a fresh node.
		/// </summary>
		private SquareRootPrimitive(Diagram diagram)
			:  base(diagram, _terminalData)
		{
		}

		/// <summary>
		/// Copy path; terminals come from nodeToCopy.
		/// </summary>
		private SquareRootPrimitive(Diagram newParentDiagram, SquareRootPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo) { }

		#endregion

		#region Static Method

		/// <summary>
		/// Create the SquareRoot Primitive.
		/// </summary>
		/// <param name="diagram">The diagram that will own this primitive.</param>
		/// <returns>A new SquareRoot Primitive.</returns>
		public static SquareRootPrimitive Create(Diagram diagram)
		{
			return new SquareRootPrimitive(diagram);
		}

		#endregion

		#region Abstract Methods Override

		public override void AcceptVisitor(INodeVisitor visitor)
		{
			visitor.VisitSquareRootPrimitive(this);
		}

		/// <inheritdoc />
		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The new parent must be a Diagram.
			return new SquareRootPrimitive((Diagram)newParentNode, this, copyInfo);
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
		public string OverloadGroup => SquareRootOverloadGroup;

		/// <inheritdoc />
		public string OverloadGroupSubId
		{
			// Built from the type's full name, so a rename or namespace move changes it.
			get { return typeof(SquareRootPrimitive).ToString(); }
		}

		/// <inheritdoc />
		public Node OriginalNode{ get; set; }
		#endregion

		public override int ResourceId => 1060;

		public Terminal SqrtOfXTerminal => Terminals[0];
		public Terminal XTerminal => Terminals[1];
	}
}
