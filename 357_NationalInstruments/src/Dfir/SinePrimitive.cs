using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
	/// <summary>
	/// This class corresponds to the Sine primitive.
	/// </summary>
	public sealed class SinePrimitive : Primitive
	{
		#region Private Fields
		/// <summary>
		/// The output comes first here, so OutputTerminal is Terminals[0] and InputTerminal is
		/// Terminals[1]. Keep this order in step with the accessors below.
		/// </summary>
		private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
		{
			new CommonPluginNodeTerminalInfo
			{
				Name = $"sin(x)",
				Direction = Direction.Output,
				Usage = TerminalUsage.Data,
				DataType = SolvaNia.Double
			},
			new CommonPluginNodeTerminalInfo
			{
				Name = $"x",
				Direction = Direction.Input,
				Usage = TerminalUsage.RequiredInput,
				DataType = SolvaNia.Double
			}
		};

		#endregion

		#region Constructor

		/// <summary>
		/// Private; Create is the only way to build a fresh node with this terminal list.
		/// </summary>
		private SinePrimitive(Diagram diagram)
			:  base(diagram, _terminalData)
		{
		}

		/// <summary>
		/// Used only by CopyNodeInto. Terminals come from the copied node.
		/// </summary>
		private SinePrimitive(Diagram newParentDiagram, SinePrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo) { }

		#endregion

		#region Static Method

		/// <summary>
		/// Create the Sine Primitive.
		/// </summary>
		/// <param name="diagram">The diagram that will own this primitive.</param>
		/// <returns>A new Sine Primitive.</returns>
		public static SinePrimitive Create(Diagram diagram)
		{
			return new SinePrimitive(diagram);
		}

		#endregion

		#region Abstract Methods Override

		public override void AcceptVisitor(INodeVisitor visitor)
		{
			visitor.VisitSinePrimitive(this);
		}

		/// <inheritdoc />
		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// newParentNode must be a Diagram or the cast throws.
			return new SinePrimitive((Diagram)newParentNode, this, copyInfo);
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

		public Terminal SinOfXTerminal => Terminals[0];
		public Terminal XTerminal => Terminals[1];

		public override int ResourceId => 1200;
	}
}
