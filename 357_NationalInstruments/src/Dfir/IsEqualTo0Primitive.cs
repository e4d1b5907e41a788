/*
 * Defines a dataflow diagram node that tests whether a Double input x equals zero and yields a
 * Boolean. Nodes come only from Create or, during a diagram copy, from CopyNodeInto; both hand the
 * shared static _terminalData (output first, then input) to the Primitive base. The IOverloadGroup
 * members tag the node with a fixed group key.
 */
using System;
using NationalInstruments;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;

namespace NationalInstruments.Dfir
{
	public sealed class IsEqualTo0Primitive : Primitive, IOverloadGroup
	{
		private IsEqualTo0Primitive(Diagram diagram)
			: base(diagram, _terminalData)
		{
		}

		private IsEqualTo0Primitive(Diagram newParentDiagram, IsEqualTo0Primitive nodeToCopy, NodeCopyInfo copyInfo)
			: base(newParentDiagram, nodeToCopy, copyInfo)
		{
		}

		public static IsEqualTo0Primitive Create(Diagram diagram)
		{
			return new IsEqualTo0Primitive(diagram);
		}

		public override void AcceptVisitor(INodeVisitor visitor) => visitor.VisitIsEqualTo0Primitive(this);

		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The cast throws InvalidCastException when the new parent is not a Diagram.
			return new IsEqualTo0Primitive((Diagram)newParentNode, this, copyInfo);
		}
		
		/// <summary>
		/// Both accessors rely on Terminals following the _terminalData order: index 0 is the
		/// Boolean output and index 1 is the x input.
		/// </summary>
		public Terminal OutputTerminal => Terminals[0];
		public Terminal InputTerminal => Terminals[1];

		public string OverloadGroup => IsEqualTo0OverloadGroup;
		/// <summary>
		/// Evaluates to the full type name, NationalInstruments.Dfir.IsEqualTo0Primitive.
		/// </summary>
		public string OverloadGroupSubId => typeof(IsEqualTo0Primitive).ToString();
		public Node OriginalNode { get; set; }

		public const string IsEqualTo0OverloadGroup = "NI:IsEqualTo0";


		private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
		{
			new CommonPluginNodeTerminalInfo()
			{
				Name = "x = 0?",
				Direction = Direction.Output,
				Usage = TerminalUsage.Constant,
				DataType = NationalInstruments.DataTypes.SolvaNia.Boolean,
				SideIndex = new SideIndex(TerminalSide.Right, 0)
			},
			new CommonPluginNodeTerminalInfo()
			{
				Name = "x",
				Direction = Direction.Input,
				Usage = TerminalUsage.Value,
				DataType = NationalInstruments.DataTypes.SolvaNia.Double,
				SideIndex = new SideIndex(TerminalSide.Left, 0)
			}
		};

		public override int ResourceId => 1113;

		/// <summary>
		/// These are the same terminals as OutputTerminal and InputTerminal under other names.
		/// </summary>
		public Terminal IsXEqualTo0Terminal => Terminals[0];
		public Terminal XTerminal => Terminals[1];
	}
}
