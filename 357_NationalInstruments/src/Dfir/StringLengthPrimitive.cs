using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
	/// <summary>
	/// This class corresponds to the String Length primitive.
	/// </summary>
	public sealed class StringLengthPrimitive : Primitive
	{
		#region Private Fields
		/// <summary>
		/// Index 0 is the Int32 length output and index 1 the String input, matching OutputTerminal
		/// and InputTerminal below.
		/// </summary>
		private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
		{
			new CommonPluginNodeTerminalInfo
			{
				Name = $"length",
				Direction = Direction.Output,
				Usage = TerminalUsage.Data,
				DataType = SolvaNia.Int32
			},
			new CommonPluginNodeTerminalInfo
			{
				Name = $"string",
				Direction = Direction.Input,
				Usage = TerminalUsage.RequiredInput,
				DataType = SolvaNia.String
			}
		};

		#endregion

		#region Constructor

		/// <summary>
		/// Private; Create is the only way to build a fresh node.
		/// </summary>
		private StringLengthPrimitive(Diagram diagram)
			:  base(diagram, _terminalData)
		{
		}

		/// <summary>
		/// Copy path; terminals come from nodeToCopy.
		/// </summary>
		private StringLengthPrimitive(Diagram newParentDiagram, StringLengthPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo) { }

		#endregion

		#region Static Method

		/// <summary>
		/// Create the String Length Primitive.
		/// </summary>
		/// <param name="diagram">The diagram that will own this primitive.</param>
		/// <returns>A new String Length Primitive.</returns>
		public static StringLengthPrimitive Create(Diagram diagram)
		{
			return new StringLengthPrimitive(diagram);
		}

		#endregion

		#region Abstract Methods Override

		public override void AcceptVisitor(INodeVisitor visitor)
		{
			visitor.VisitStringLengthPrimitive(this);
		}

		/// <inheritdoc />
		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The new parent must be a Diagram.
			return new StringLengthPrimitive((Diagram)newParentNode, this, copyInfo);
		}
		#endregion

		#region Terminals
		/// <summary>
		/// Gets the Output range terminal.
		/// </summary>
		public Terminal OutputTerminal => Terminals[0];
		
		/// <summary>
		/// Gets the Input number range terminal.
		/// </summary>
		public Terminal InputTerminal => Terminals[1];

		#endregion

		public Terminal LengthTerminal => Terminals[0];
		public Terminal StringTerminal => Terminals[1];

		public override int ResourceId => 1502;
	}
}
