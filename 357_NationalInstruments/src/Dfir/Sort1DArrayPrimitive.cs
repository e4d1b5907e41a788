using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
	/// <summary>
	/// This class corresponds to the Sort 1D Array primitive.
	/// </summary>
	public sealed class Sort1DArrayPrimitive : Primitive
	{
		#region Private Fields
		/// <summary>
		/// The order matters: index 0 is the sorted output and index 1 the input array, matching
		/// OutputTerminal and InputTerminal below.
		/// </summary>
		private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
		{
			new CommonPluginNodeTerminalInfo
			{
				// The output has the same Double 1D array type as the input.
				Name = $"sorted array",
				Direction = Direction.Output,
				Usage = TerminalUsage.Data,
				DataType = SolvaNia.DoubleArray1D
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
		/// Private, so every fresh instance gets this terminal list via Create.
		/// </summary>
		private Sort1DArrayPrimitive(Diagram diagram)
			:  base(diagram, _terminalData)
		{
		}

		/// <summary>
		/// Copy constructor; the terminal layout is carried over from nodeToCopy.
		/// </summary>
		private Sort1DArrayPrimitive(Diagram newParentDiagram, Sort1DArrayPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo) { }

		#endregion

		#region Static Method

		/// <summary>
		/// Create the Sort 1D Array Primitive.
		/// </summary>
		/// <param name="diagram">The diagram that will own this primitive.</param>
		/// <returns>A new Sort 1D Array Primitive.</returns>
		public static Sort1DArrayPrimitive Create(Diagram diagram)
		{
			return new Sort1DArrayPrimitive(diagram);
		}

		#endregion

		#region Abstract Methods Override

		public override void AcceptVisitor(INodeVisitor visitor)
		{
			visitor.VisitSort1DArrayPrimitive(this);
		}

		/// <inheritdoc />
		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The cast requires the new parent to be a Diagram.
			return new Sort1DArrayPrimitive((Diagram)newParentNode, this, copyInfo);
		}
		#endregion

		#region Terminals
		/// <summary>
		/// Gets the Output range terminal.
		/// </summary>
		public Terminal OutputTerminal => Terminals[0];
		
		/// <summary>
		/// Gets the Input range terminal.
		/// </summary>
		public Terminal InputTerminal => Terminals[1];

		#endregion

		public Terminal ArrayTerminal => Terminals[1];
		public Terminal SortedArrayTerminal => Terminals[0];

		public override int ResourceId => 1120;
	}
}
