using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
	/// <summary>
	/// This class corresponds to the Subtract primitive.
	/// </summary>
	public sealed class SubtractPrimitive : Primitive, IOverloadGroup
	{
		#region Private Fields
		/// <summary>
		/// The overload group for SubtractPrimitive.
		/// </summary>
		public const string SubtractOverloadGroup = "NI:Subtract";

		/// <summary>
		/// Index 0 is x-y, 1 is y and 2 is x. SideIndex still places x at Right position 0, above y
		/// at position 1, even though y comes first in the list.
		/// </summary>
		private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
		{
			new CommonPluginNodeTerminalInfo
			{
				// Declared as Double, but the constructor clears the terminal types.
				Name = $"x-y",
				Direction = Direction.Output,
				Usage = TerminalUsage.Data,
				DataType = SolvaNia.Double,
				SideIndex = new SideIndex(TerminalSide.Left, 0)
			},
			new CommonPluginNodeTerminalInfo
			{
				Name = $"y",
				Direction = Direction.Input,
				Usage = TerminalUsage.RequiredInput,
				DataType = SolvaNia.Double,
				SideIndex = new SideIndex(TerminalSide.Right, 1)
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
		/// Unlike Square and SquareRoot, this constructor clears the declared terminal types after
		/// the base constructor runs.
		/// </summary>
		private SubtractPrimitive(Diagram diagram)
			:  base(diagram, _terminalData)
		{
			// This runs only for new nodes. The copy constructor below does not call it.
			ClearTerminalTypes();
		}

		/// <summary>
		/// Copy path. It skips ClearTerminalTypes and takes its terminals from nodeToCopy.
		/// </summary>
		private SubtractPrimitive(Diagram newParentDiagram, SubtractPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo) { }

		#endregion

		#region Static Method

		/// <summary>
		/// Create the Subtract Primitive.
		/// </summary>
		/// <param name="diagram">The diagram that will own this primitive.</param>
		/// <returns>A new Subtract Primitive.</returns>
		public static SubtractPrimitive Create(Diagram diagram)
		{
			return new SubtractPrimitive(diagram);
		}

		#endregion

		#region Abstract Methods Override

		public override void AcceptVisitor(INodeVisitor visitor)
		{
			visitor.VisitSubtractPrimitive(this);
		}

		/// <inheritdoc />
		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The new parent must be a Diagram.
			return new SubtractPrimitive((Diagram)newParentNode, this, copyInfo);
		}
		#endregion

		#region Terminals
		/// <summary>
		/// Gets the OutputNumber range terminal.
		/// </summary>
		public Terminal OutputTerminal => Terminals[0];
		
		/// <summary>
		/// Gets the YNumber range terminal.
		/// </summary>
		public Terminal YTerminal => Terminals[1];
		/// <summary>
		/// Gets the XNumber range terminal.
		/// </summary>
		public Terminal XTerminal => Terminals[2];

		#endregion
		#region IOverloadGroup Members
		/// <inheritdoc />
		public string OverloadGroup => SubtractOverloadGroup;

		/// <inheritdoc />
		public string OverloadGroupSubId
		{
			// The sub-id is the type's full name, so renaming or moving the class changes it.
			get { return typeof(SubtractPrimitive).ToString(); }
		}

		/// <inheritdoc />
		public Node OriginalNode{ get; set; }
		#endregion

		public Terminal XMinusYTerminal => Terminals[0];

		public override int ResourceId => 1051;
	}
}
