using System.Collections.Generic;

using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
	/// <summary>
	/// This class corresponds to the Split 1D Array primitive.
	/// </summary>
	public sealed class Split1DArrayPrimitive : Primitive
	{
		#region Private Fields
		/// <summary>
		/// The four entries map to accessors by position: 0 second subarray, 1 first subarray, 2
		/// index, 3 array. Inserting or moving an entry shifts every accessor below it.
		/// </summary>
		private static readonly List<CommonPluginNodeTerminalInfo> _terminalData = new List<CommonPluginNodeTerminalInfo>
		{
			new CommonPluginNodeTerminalInfo
			{
				// The second subarray is listed before the first, so AfterArrayTerminal is [0] and
				// BeforeArrayTerminal is [1].
				Name = $"second subarray",
				Direction = Direction.Output,
				Usage = TerminalUsage.Data,
				DataType = SolvaNia.DoubleArray1D
			},
			new CommonPluginNodeTerminalInfo
			{
				Name = $"first subarray",
				Direction = Direction.Output,
				Usage = TerminalUsage.Data,
				DataType = SolvaNia.DoubleArray1D
			},
			new CommonPluginNodeTerminalInfo
			{
				Name = $"index",
				Direction = Direction.Input,
				Usage = TerminalUsage.RequiredInput,
				DataType = SolvaNia.Int32
			},
			new CommonPluginNodeTerminalInfo
			{
				Name = $"array",
				Direction = Direction.Input,
				Usage = TerminalUsage.RequiredInput,
				DataType = SolvaNia.DoubleArray1D
			}
		};

		#endregion

		#region Constructor

		/// <summary>
		/// Private; Create supplies the shared terminal list.
		/// </summary>
		private Split1DArrayPrimitive(Diagram diagram)
			:  base(diagram, _terminalData)
		{
		}

		/// <summary>
		/// Copy path, with terminals taken from nodeToCopy.
		/// </summary>
		private Split1DArrayPrimitive(Diagram newParentDiagram, Split1DArrayPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo) { }

		#endregion

		#region Static Method

		/// <summary>
		/// Create the Split 1D Array Primitive.
		/// </summary>
		/// <param name="diagram">The diagram that will own this primitive.</param>
		/// <returns>A new Split 1D Array Primitive.</returns>
		public static Split1DArrayPrimitive Create(Diagram diagram)
		{
			return new Split1DArrayPrimitive(diagram);
		}

		#endregion

		#region Abstract Methods Override

		public override void AcceptVisitor(INodeVisitor visitor)
		{
			visitor.VisitSplit1DArrayPrimitive(this);
		}

		/// <inheritdoc />
		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The new parent must be a Diagram.
			return new Split1DArrayPrimitive((Diagram)newParentNode, this, copyInfo);
		}
		#endregion

		#region Terminals
		/// <summary>
		/// Gets the AfterArray range terminal.
		/// </summary>
		public Terminal AfterArrayTerminal => Terminals[0];
		
		/// <summary>
		/// Gets the BeforeArray range terminal.
		/// </summary>
		public Terminal BeforeArrayTerminal => Terminals[1];
		/// <summary>
		/// Gets the IndexIn range terminal.
		/// </summary>
		public Terminal IndexInTerminal => Terminals[2];
		
		/// <summary>
		/// Gets the ArrayIn range terminal.
		/// </summary>
		public Terminal ArrayInTerminal => Terminals[3];

		#endregion

		public Terminal ArrayTerminal => Terminals[3];
		public Terminal FirstSubarrayTerminal => Terminals[1];
		public Terminal IndexTerminal => Terminals[2];
		public Terminal SecondSubarrayTerminal => Terminals[0];

		public override int ResourceId => 1908;
	}
}
