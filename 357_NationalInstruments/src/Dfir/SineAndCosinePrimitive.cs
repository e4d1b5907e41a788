using System.Collections.Generic;

using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
	/// <summary>
	/// This class corresponds to the Sine and Cosine primitive.
	/// </summary>
	public sealed class SineAndCosinePrimitive : Primitive
	{
		#region Private Fields
		/// <summary>
		/// The order of these entries fixes the terminal indices: InputTerminal reads Terminals[0],
		/// SinTerminal [1] and CosTerminal [2]. Reordering this list silently rebinds those
		/// accessors.
		/// </summary>
		private static readonly List<CommonPluginNodeTerminalInfo> _terminalData = new List<CommonPluginNodeTerminalInfo>
		{
			new CommonPluginNodeTerminalInfo
			{
				// Only this input is required. The two outputs, sin(x) and cos(x), are both
				// computed from the same Double.
				Name = $"x",
				Direction = Direction.Input,
				Usage = TerminalUsage.RequiredInput,
				DataType = SolvaNia.Double
			},
			new CommonPluginNodeTerminalInfo
			{
				Name = $"sin(x)",
				Direction = Direction.Output,
				Usage = TerminalUsage.Data,
				DataType = SolvaNia.Double
			},
			new CommonPluginNodeTerminalInfo
			{
				Name = $"cos(x)",
				Direction = Direction.Output,
				Usage = TerminalUsage.Data,
				DataType = SolvaNia.Double
			},
		};

		#endregion

		#region Constructor

		/// <summary>
		/// Private, so new nodes come only through Create and always carry this shared terminal
		/// layout.
		/// </summary>
		private SineAndCosinePrimitive(Diagram diagram)
			:  base(diagram, _terminalData)
		{
		}

		/// <summary>
		/// Copy path. It takes its terminals from nodeToCopy through the base constructor, not from
		/// _terminalData.
		/// </summary>
		private SineAndCosinePrimitive(Diagram newParentDiagram, SineAndCosinePrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo) { }

		#endregion

		#region Static Method

		/// <summary>
		/// Create the Sine and Cosine Primitive.
		/// </summary>
		/// <param name="diagram">The diagram that will own this primitive.</param>
		/// <returns>A new Sine and Cosine Primitive.</returns>
		public static SineAndCosinePrimitive Create(Diagram diagram)
		{
			return new SineAndCosinePrimitive(diagram);
		}

		#endregion

		#region Abstract Methods Override

		public override void AcceptVisitor(INodeVisitor visitor)
		{
			visitor.VisitSineAndCosinePrimitive(this);
		}

		/// <inheritdoc />
		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The cast assumes the new parent is always a Diagram; any other Node throws
			// InvalidCastException.
			return new SineAndCosinePrimitive((Diagram)newParentNode, this, copyInfo);
		}
		#endregion

		#region Terminals
		/// <summary>
		/// Gets the Input range terminal.
		/// </summary>
		public Terminal InputTerminal => Terminals[0];

		/// <summary>
		/// Gets the Sin terminal.
		/// </summary>
		public Terminal SinTerminal => Terminals[1];

		/// <summary>
		/// Gets the Cos terminal.
		/// </summary>
		public Terminal CosTerminal => Terminals[2];

		#endregion

		public Terminal CosOfXTerminal => Terminals[2];
		public Terminal SinOfXTerminal => Terminals[1];
		public Terminal XTerminal => Terminals[0];

		public override int ResourceId => 1220;
	}
}
