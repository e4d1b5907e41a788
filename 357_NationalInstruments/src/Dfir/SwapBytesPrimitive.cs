using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
	/// <summary>
	/// This class corresponds to the Swap Bytes primitive.
	/// </summary>
	public sealed class SwapBytesPrimitive : Primitive
	{
		#region Private Fields
		/// <summary>
		/// Index 0 is the output and index 1 the input, both UInt16.
		/// </summary>
		private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
		{
			new CommonPluginNodeTerminalInfo
			{
				// The output has the same UInt16 type as the input, so the value keeps its width.
				Name = $"byte swapped",
				Direction = Direction.Output,
				Usage = TerminalUsage.Data,
				DataType = SolvaNia.UInt16
			},
			new CommonPluginNodeTerminalInfo
			{
				Name = $"data",
				Direction = Direction.Input,
				Usage = TerminalUsage.RequiredInput,
				DataType = SolvaNia.UInt16
			}
		};

		#endregion

		#region Constructor

		/// <summary>
		/// Private; Create is the only way to build a fresh node.
		/// </summary>
		private SwapBytesPrimitive(Diagram diagram)
			:  base(diagram, _terminalData)
		{
		}

		/// <summary>
		/// Copy path; terminals come from nodeToCopy.
		/// </summary>
		private SwapBytesPrimitive(Diagram newParentDiagram, SwapBytesPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo) { }

		#endregion

		#region Static Method

		/// <summary>
		/// Create the Swap Bytes Primitive.
		/// </summary>
		/// <param name="diagram">The diagram that will own this primitive.</param>
		/// <returns>A new Swap Bytes Primitive.</returns>
		public static SwapBytesPrimitive Create(Diagram diagram)
		{
			return new SwapBytesPrimitive(diagram);
		}

		#endregion

		#region Abstract Methods Override

		public override void AcceptVisitor(INodeVisitor visitor)
		{
			visitor.VisitSwapBytesPrimitive(this);
		}

		/// <inheritdoc />
		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The new parent must be a Diagram.
			return new SwapBytesPrimitive((Diagram)newParentNode, this, copyInfo);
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

		public override int ResourceId => 1162;
	}
}
