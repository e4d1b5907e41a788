using System.Collections.Generic;

using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
	/// <summary>
	/// This class corresponds to the String Subset primitive.
	/// </summary>
	public sealed class StringSubsetPrimitive : Primitive
	{
		#region Private Fields
		/// <summary>
		/// The order fixes the indices: 0 substring, 1 length, 2 offset, 3 string. Only the string
		/// input is RequiredInput; length and offset may be left unwired.
		/// </summary>
		private static readonly List<CommonPluginNodeTerminalInfo> _terminalData = new List<CommonPluginNodeTerminalInfo>
		{
			new CommonPluginNodeTerminalInfo
			{
				// The names record the unwired defaults: offset (0) and length (rest).
				Name = $"substring",
				Direction = Direction.Output,
				Usage = TerminalUsage.Data,
				DataType = SolvaNia.String
			},
			new CommonPluginNodeTerminalInfo
			{
				Name = $"length (rest)",
				Direction = Direction.Input,
				Usage = TerminalUsage.Data,
				DataType = SolvaNia.Int32
			},
			new CommonPluginNodeTerminalInfo
			{
				Name = $"offset (0)",
				Direction = Direction.Input,
				Usage = TerminalUsage.Data,
				DataType = SolvaNia.Int32
			},
			new CommonPluginNodeTerminalInfo
			{
				Name = $"string",
				Direction = Direction.Input,
				Usage = TerminalUsage.RequiredInput,
				DataType = SolvaNia.String,
			}
		};

		#endregion

		#region Constructor

		/// <summary>
		/// Private; Create is the only way to construct a fresh node.
		/// </summary>
		private StringSubsetPrimitive(Diagram diagram)
			:  base(diagram, _terminalData)
		{
		}

		/// <summary>
		/// Copy path; terminals come from nodeToCopy.
		/// </summary>
		private StringSubsetPrimitive(Diagram newParentDiagram, StringSubsetPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo) { }

		#endregion

		#region Static Method

		/// <summary>
		/// Create the String SubString Primitive.
		/// </summary>
		/// <param name="diagram">The diagram that will own this primitive.</param>
		/// <returns>A new String SubString Primitive.</returns>
		public static StringSubsetPrimitive Create(Diagram diagram)
		{
			return new StringSubsetPrimitive(diagram);
		}

		#endregion

		#region Abstract Methods Override

		public override void AcceptVisitor(INodeVisitor visitor)
		{
			visitor.VisitStringSubsetPrimitive(this);
		}

		/// <inheritdoc />
		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The new parent must be a Diagram.
			return new StringSubsetPrimitive((Diagram)newParentNode, this, copyInfo);
		}
		#endregion

		#region Terminals
		/// <summary>
		/// Gets the First range terminal.
		/// </summary>
		public Terminal StringOutTerminal => Terminals[0];
		
		/// <summary>
		/// Gets the Second range terminal.
		/// </summary>
		public Terminal LengthTerminal => Terminals[1];
		/// <summary>
		/// Gets the First number range terminal.
		/// </summary>
		public Terminal OffsetInTerminal => Terminals[2];
		
		/// <summary>
		/// Gets the Second number range terminal.
		/// </summary>
		public Terminal StringInTerminal => Terminals[3];

		#endregion

		public Terminal OffsetTerminal => Terminals[2];
		public Terminal StringTerminal => Terminals[3];
		public Terminal SubstringTerminal => Terminals[0];

		public override int ResourceId => 1503;
	}
}
