/*
 * Defines the diagram node that tests whether a Double input x is greater than or equal to zero,
 * producing a Boolean. It keeps no state of its own. Create builds a node from the shared static
 * _terminalData, and CopyNodeInto builds a copy under a new parent Diagram through the base copy
 * constructor. The IOverloadGroup members report the constant group key and the full type name.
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
	public sealed class IsGreaterOrEqualTo0Primitive : Primitive, IOverloadGroup
	{
		private IsGreaterOrEqualTo0Primitive(Diagram diagram)
			: base(diagram,_terminalData)
		{
		}

		private IsGreaterOrEqualTo0Primitive(Diagram newParentDiagram, IsGreaterOrEqualTo0Primitive nodeToCopy, NodeCopyInfo copyInfo)
			: base(newParentDiagram, nodeToCopy, copyInfo)
		{
		}

		public static IsGreaterOrEqualTo0Primitive Create(Diagram diagram)
		{
			return new IsGreaterOrEqualTo0Primitive(diagram);
		}

		public override void AcceptVisitor(INodeVisitor visitor) => visitor.VisitIsGreaterOrEqualTo0Primitive(this);

		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new IsGreaterOrEqualTo0Primitive((Diagram)newParentNode, this, copyInfo);
		}
		
		/// <summary>
		/// Terminals[0] is the Boolean output on the right and Terminals[1] is the x input on the
		/// left, following the _terminalData order.
		/// </summary>
		public Terminal OutputTerminal => Terminals[0];
		public Terminal InputTerminal => Terminals[1];

		public string OverloadGroup => IsGreaterOrEqualTo0OverloadGroup;
		public string OverloadGroupSubId => typeof(IsGreaterOrEqualTo0Primitive).ToString();
		/// <summary>
		/// Neither constructor here assigns this property.
		/// </summary>
		public Node OriginalNode { get; set; }

		public const string IsGreaterOrEqualTo0OverloadGroup = "NI:IsGreaterOrEqualTo0";

		private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
		{
			new CommonPluginNodeTerminalInfo()
			{
				Name = "x >= 0?",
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

		public override int ResourceId => 1114;

		/// <summary>
		/// These name the same two terminals as OutputTerminal and InputTerminal.
		/// </summary>
		public Terminal IsXGreaterThanEqualTo0Terminal => Terminals[0];
		public Terminal XTerminal => Terminals[1];
	}
}
