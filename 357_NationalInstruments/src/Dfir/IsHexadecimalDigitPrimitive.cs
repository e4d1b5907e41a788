/*
 * Defines a diagram node with a String input and a Boolean output for the hexadecimal-digit test
 * described in the summary. Like the other primitives, it is built only through Create or
 * CopyNodeInto, which hand the static _terminalData to the Primitive base. It keeps no state of
 * its own.
 */
using System;
using NationalInstruments;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;

namespace NationalInstruments.Dfir
{
	/// <summary>
	/// IsHexadecimalDigit primitive.
	/// This primitive takes in a character and returns True if it is a hexadecimal digit and False if it is not.
	/// </summary>
	public sealed class IsHexadecimalDigitPrimitive : Primitive
	{
		private IsHexadecimalDigitPrimitive(Diagram diagram)
			: base(diagram, _terminalData)
		{
		}

		private IsHexadecimalDigitPrimitive(Diagram newParentDiagram, IsHexadecimalDigitPrimitive nodeToCopy, NodeCopyInfo copyInfo)
			: base(newParentDiagram, nodeToCopy, copyInfo)
		{
		}

		public static IsHexadecimalDigitPrimitive Create(Diagram diagram)
		{
			return new IsHexadecimalDigitPrimitive(diagram);
		}

		/// <summary>
		/// Double dispatch: the visitor's method for this node type receives the node, so each
		/// visitor supplies behavior per node type.
		/// </summary>
		public override void AcceptVisitor(INodeVisitor visitor) => visitor.VisitIsHexadecimalDigitPrimitive(this);

		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new IsHexadecimalDigitPrimitive((Diagram)newParentNode, this, copyInfo);
		}
		
		public Terminal OutputTerminal => Terminals[0];
		public Terminal InputTerminal => Terminals[1];

		/// <summary>
		/// Unlike the comparison primitives, these entries set no SideIndex. Index 0 is the output
		/// and index 1 is the input, which the two accessors above assume.
		/// </summary>
		private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
		{
			new CommonPluginNodeTerminalInfo()
			{
				Name = "hex?",
				Direction = Direction.Output,
				Usage = TerminalUsage.Constant,
				DataType = NationalInstruments.DataTypes.SolvaNia.Boolean
			},
			new CommonPluginNodeTerminalInfo()
			{
				Name = "char",
				Direction = Direction.Input,
				Usage = TerminalUsage.Value,
				DataType = NationalInstruments.DataTypes.SolvaNia.String
			}
		};
	}
}
