/*
 * Defines the diagram node that tests whether a Double input x is at most zero and returns a
 * Boolean. It holds no state of its own. Create builds a node from the shared static
 * _terminalData, and CopyNodeInto rebuilds it under a new parent Diagram via the base copy
 * constructor. Its IOverloadGroup members expose a constant group key and the full type name as
 * the sub-id.
 */
using System;
using System.Xml.Serialization;
using NationalInstruments;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;

namespace NationalInstruments.Dfir
{
	public sealed class IsLessOrEqualTo0Primitive : Primitive, IOverloadGroup
	{
		private IsLessOrEqualTo0Primitive(Diagram diagram)
			: base(diagram, _terminalData)
		{
		}

		private IsLessOrEqualTo0Primitive(Diagram newParentDiagram, IsLessOrEqualTo0Primitive nodeToCopy, NodeCopyInfo copyInfo)
			: base(newParentDiagram, nodeToCopy, copyInfo)
		{
		}

		public static IsLessOrEqualTo0Primitive Create(Diagram diagram)
		{
			return new IsLessOrEqualTo0Primitive(diagram);
		}

		public override void AcceptVisitor(INodeVisitor visitor) => visitor.VisitIsLessOrEqualTo0Primitive(this);

		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The cast to Diagram throws InvalidCastException if the new parent node is any other
			// kind of node.
			return new IsLessOrEqualTo0Primitive((Diagram)newParentNode, this, copyInfo);
		}

		/// <summary>
		/// OutputTerminal is Terminals[0], the right-side Boolean, and InputTerminal is
		/// Terminals[1], the left-side x, matching the _terminalData order.
		/// </summary>
		public Terminal OutputTerminal => Terminals[0];

		public Terminal InputTerminal => Terminals[1];

		public string OverloadGroup => IsLessOrEqualTo0OverloadGroup;

		public string OverloadGroupSubId => typeof(IsLessOrEqualTo0Primitive).ToString();

		public Node OriginalNode { get; set; }

		public const string IsLessOrEqualTo0OverloadGroup = "NI:IsLessOrEqualTo0";

		private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
		{
			new CommonPluginNodeTerminalInfo()
			{
				Name = "x <= 0?",
				Direction = Direction.Output,
				Usage = TerminalUsage.Constant,
				DataType = SolvaNia.Boolean,
				SideIndex = new SideIndex(TerminalSide.Right, 0)
			},
			new CommonPluginNodeTerminalInfo()
			{
				Name = "x",
				Direction = Direction.Input,
				Usage = TerminalUsage.Value,
				DataType = SolvaNia.Double,
				SideIndex = new SideIndex(TerminalSide.Left, 0)
			}
		};

		public override int ResourceId => 1115;

		public Terminal IsXLessThanEqualTo0Terminal => Terminals[0];
		/// <summary>
		/// These are alternate names for the terminals returned by OutputTerminal and
		/// InputTerminal.
		/// </summary>
		public Terminal XTerminal => Terminals[1];
	}
}
