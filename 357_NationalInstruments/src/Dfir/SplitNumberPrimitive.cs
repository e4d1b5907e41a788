using System.Collections.Generic;

using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
	/// <summary>
	/// This class corresponds to the Split Number primitive.
	/// </summary>
	public sealed class SplitNumberPrimitive : Primitive
	{
		#region Private Fields
		/// <summary>
		/// The order fixes the indices: 0 input, 1 hi, 2 lo, as read by the accessors below.
		/// </summary>
		private static readonly List<CommonPluginNodeTerminalInfo> _terminalData = new List<CommonPluginNodeTerminalInfo>
		{
			new CommonPluginNodeTerminalInfo
			{
				// A UInt32 input feeds two UInt16 outputs, one for each 16-bit half. For example,
				// 0x12345678 gives hi 0x1234 and lo 0x5678.
				Name = $"x",
				Direction = Direction.Input,
				Usage = TerminalUsage.RequiredInput,
				DataType = SolvaNia.UInt32
			},
			new CommonPluginNodeTerminalInfo
			{
				Name = $"hi(x)",
				Direction = Direction.Output,
				Usage = TerminalUsage.Data,
				DataType = SolvaNia.UInt16
			},
			new CommonPluginNodeTerminalInfo
			{
				Name = $"lo(x)",
				Direction = Direction.Output,
				Usage = TerminalUsage.Data,
				DataType = SolvaNia.UInt16
			}
		};

		#endregion

		#region Constructor

		/// <summary>
		/// Private; Create is the only way to construct a fresh node.
		/// </summary>
		private SplitNumberPrimitive(Diagram diagram)
			:  base(diagram, _terminalData)
		{
		}

		/// <summary>
		/// Copy path, with terminals taken from nodeToCopy.
		/// </summary>
		private SplitNumberPrimitive(Diagram newParentDiagram, SplitNumberPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo) { }

		#endregion

		#region Static Method

		/// <summary>
		/// Create the Split Number Primitive.
		/// </summary>
		/// <param name="diagram">The diagram that will own this primitive.</param>
		/// <returns>A new Split Number Primitive.</returns>
		public static SplitNumberPrimitive Create(Diagram diagram)
		{
			return new SplitNumberPrimitive(diagram);
		}

		#endregion

		#region Abstract Methods Override

		public override void AcceptVisitor(INodeVisitor visitor)
		{
			visitor.VisitSplitNumberPrimitive(this);
		}

		/// <inheritdoc />
		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The new parent must be a Diagram.
			return new SplitNumberPrimitive((Diagram)newParentNode, this, copyInfo);
		}
		#endregion

		#region Terminals
		/// <summary>
		/// Gets the Input range terminal.
		/// </summary>
		public Terminal InputTerminal => Terminals[0];
		
		/// <summary>
		/// Gets the UpperHalf range terminal.
		/// </summary>
		public Terminal UpperHalfTerminal => Terminals[1];
		/// <summary>
		/// Gets the LowerHalf range terminal.
		/// </summary>
		public Terminal LowerHalfTerminal => Terminals[2];

		#endregion

		public override int ResourceId => 1170;
	}
}
