using System.Collections.Generic;

using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
	/// <summary>
	/// This class corresponds to the String To Byte Array primitive.
	/// </summary>
	public sealed class StringToByteArrayPrimitive : Primitive
	{
		#region Private Fields
		/// <summary>
		/// Five terminals by position: 0 error out, 1 byte array, 2 string, 3 encoding, 4 error in.
		/// Only the string input is RequiredInput.
		/// </summary>
		private static readonly List<CommonPluginNodeTerminalInfo> _terminalData = new List<CommonPluginNodeTerminalInfo>
		{
			new CommonPluginNodeTerminalInfo
			{
				// The error output comes first, so ErrorOutTerminal is Terminals[0].
				Name = $"error out",
				Direction = Direction.Output,
				Usage = TerminalUsage.Data,
				DataType = SolvaNia.Error
			},
			new CommonPluginNodeTerminalInfo
			{
				Name = $"unsigned byte array",
				Direction = Direction.Output,
				Usage = TerminalUsage.Data,
				DataType = SolvaNia.UInt8Array1D
			},
			new CommonPluginNodeTerminalInfo
			{
				Name = $"string",
				Direction = Direction.Input,
				Usage = TerminalUsage.RequiredInput,
				DataType = SolvaNia.String,
			},
			new CommonPluginNodeTerminalInfo
			{
				Name = $"output encoding",
				Direction = Direction.Input,
				Usage = TerminalUsage.Data,
				DataType = StandardLibraryExports.StringEncodingType
			},
			new CommonPluginNodeTerminalInfo
			{
				Name = $"error in (no error)",
				Direction = Direction.Input,
				Usage = TerminalUsage.Data,
				DataType = SolvaNia.Error
			}
		};

		#endregion

		#region Constructor

		/// <summary>
		/// Private; Create is the only way to build a fresh node.
		/// </summary>
		private StringToByteArrayPrimitive(Diagram diagram)
			:  base(diagram, _terminalData)
		{
		}

		/// <summary>
		/// Copy path; terminals come from nodeToCopy.
		/// </summary>
		private StringToByteArrayPrimitive(Diagram newParentDiagram, StringToByteArrayPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo) { }

		#endregion

		#region Static Method

		/// <summary>
		/// Create the String To Byte Array Primitive.
		/// </summary>
		/// <param name="diagram">The diagram that will own this primitive.</param>
		/// <returns>A new String To Byte Array Primitive.</returns>
		public static StringToByteArrayPrimitive Create(Diagram diagram)
		{
			return new StringToByteArrayPrimitive(diagram);
		}

		#endregion

		#region Abstract Methods Override

		public override void AcceptVisitor(INodeVisitor visitor)
		{
			visitor.VisitStringToByteArrayPrimitive(this);
		}

		/// <inheritdoc />
		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The new parent must be a Diagram.
			return new StringToByteArrayPrimitive((Diagram)newParentNode, this, copyInfo);
		}
		#endregion

		#region Terminals
		/// <summary>
		/// Gets the error out terminal.
		/// </summary>
		public Terminal ErrorOutTerminal => Terminals[0];
		
		/// <summary>
		/// Gets the Byte array out terminal.
		/// </summary>
		public Terminal ByteArrayOutTerminal => Terminals[1];
		/// <summary>
		/// Gets the String in terminal.
		/// </summary>
		public Terminal StringInTerminal => Terminals[2];
		
		/// <summary>
		/// Gets the Encoding terminal.
		/// </summary>
		public Terminal EncodingTerminal => Terminals[3];
		
		/// <summary>
		/// Gets the Error terminal.
		/// </summary>
		public Terminal ErrorInTerminal => Terminals[4];

		#endregion

		public Terminal StringTerminal => Terminals[2];
		public Terminal UnsignedByteArrayTerminal => Terminals[1];

		public override int ResourceId => 1608;
	}
}
