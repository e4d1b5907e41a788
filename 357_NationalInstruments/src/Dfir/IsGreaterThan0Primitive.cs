/*
 * Defines the diagram node that checks whether a Double input x is greater than zero and gives a
 * Boolean result. Create and CopyNodeInto are the only ways to get an instance, and both rely on
 * the Primitive base to build terminals, from the static _terminalData or from the node being
 * copied. The node adds no fields beyond the OriginalNode property and reports a fixed overload
 * group key.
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
	public sealed class IsGreaterThan0Primitive : Primitive, IOverloadGroup
	{
		private IsGreaterThan0Primitive(Diagram diagram)
			: base(diagram, _terminalData)
		{
		}

		private IsGreaterThan0Primitive(Diagram newParentDiagram, IsGreaterThan0Primitive nodeToCopy, NodeCopyInfo copyInfo)
			: base(newParentDiagram, nodeToCopy, copyInfo)
		{

		}

		public static IsGreaterThan0Primitive Create(Diagram diagram)
		{
			return new IsGreaterThan0Primitive(diagram);
		}

		public override void AcceptVisitor(INodeVisitor visitor) => visitor.VisitIsGreaterThan0Primitive(this);

		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new IsGreaterThan0Primitive((Diagram)newParentNode, this, copyInfo);
		}

		/// <summary>
		/// Index 0 is the right-side Boolean output and index 1 is the left-side x input, as
		/// ordered in _terminalData.
		/// </summary>
		public Terminal OutputTerminal => Terminals[0];

		public Terminal InputTerminal => Terminals[1];

		public string OverloadGroup => IsGreaterThan0OverloadGroup;

		/// <summary>
		/// This is the full type name, NationalInstruments.Dfir.IsGreaterThan0Primitive.
		/// </summary>
		public string OverloadGroupSubId => typeof(IsGreaterThan0Primitive).ToString();
		public Node OriginalNode { get; set; }

		public const string IsGreaterThan0OverloadGroup = "NI:IsGreaterThan0";

		private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
		{
			new CommonPluginNodeTerminalInfo()
			{
				Name = "x > 0?",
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

		public override int ResourceId => 1117;

		public Terminal IsXGreaterThan0Terminal => Terminals[0];
		/// <summary>
		/// These return the same terminals as OutputTerminal and InputTerminal.
		/// </summary>
		public Terminal XTerminal => Terminals[1];
	}
}
