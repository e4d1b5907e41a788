using System;
using System.ComponentModel;
using System.Xml.Serialization;
using NationalInstruments;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;

namespace NationalInstruments.Dfir
{
	/// <summary>
	/// IsLess primitive. This primitive takes in 2 values and returns True if x is less 
	/// than y and False otherwise.
	/// </summary>
	public sealed class IsLessPrimitive : Primitive, IHasCompareAggregatesProperty, IOverloadGroup
	{
		/// <summary>
		/// Defaults to false on new nodes, copied on duplication, and serialized as an XML
		/// attribute.
		/// </summary>
		private bool _compareAggregates;

		private IsLessPrimitive(Diagram diagram)
			: base(diagram, _terminalData)
		{
			_compareAggregates = false;
		}

		private IsLessPrimitive(Diagram newParentDiagram, IsLessPrimitive nodeToCopy, NodeCopyInfo copyInfo)
			: base(newParentDiagram, nodeToCopy, copyInfo)
		{
			// The setter raises a change notification on the copy when the copied value is true.
			CompareAggregates = nodeToCopy.CompareAggregates;
		}

		/// <summary>
		/// Overridden for custom functional equivalence.
		/// </summary>
		/// <param name="compareAgainst">The node to compare against for functional equivalence.</param>
		/// <returns>False if the nodes are not of same type, or their CompareAggregates values are not the same.</returns>
		public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
		{
			// The base test must reject other node types first, because the as-cast below gives
			// null for them.
			if (!base.IsFunctionallyEquivalentTo(compareAgainst))
				return false;

			IsLessPrimitive clone = compareAgainst as IsLessPrimitive;
			// Equal terminals are not enough; the aggregate mode must match too.
			if (CompareAggregates != clone.CompareAggregates)
				return false;

			return true;
		}

		public static IsLessPrimitive Create(Diagram diagram)
		{
			return new IsLessPrimitive(diagram);
		}

		public override void AcceptVisitor(INodeVisitor visitor) => visitor.VisitIsLessPrimitive(this);

		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new IsLessPrimitive((Diagram)newParentNode, this, copyInfo);
		}

		/// <summary>
		/// Gets or sets whether the primitive compares aggregates.
		/// </summary>
		[XmlAttribute]
		[Browsable(false)]
		public bool CompareAggregates
		{
			get
			{
				return _compareAggregates;
			}
			set
			{
				// The equality guard avoids redundant change events.
				if (_compareAggregates != value)
				{
					_compareAggregates = value;
					NotifyPropertyChange("CompareAggregates");
				}
			}
		}

		/// <summary>
		/// Gets the output terminal.
		/// </summary>
		public Terminal OutputTerminal => Terminals[0];

		/// <summary>
		/// Gets the y input terminal.
		/// </summary>
		public Terminal YTerminal => Terminals[1];

		/// <summary>
		/// Gets the x input terminal.
		/// </summary>
		public Terminal XTerminal => Terminals[2];

		/// <summary>
		/// Overload group id; it must not collide with the other comparison groups.
		/// </summary>
		public string OverloadGroup => IsLessOverloadGroup;

		public string OverloadGroupSubId => typeof(IsLessPrimitive).ToString();

		public Node OriginalNode { get; set; }

		public const string IsLessOverloadGroup = "NI:IsLess";

		/// <summary>
		/// Terminal indexes are output 0, y 1, x 2, but on screen x is left slot 0 and y is slot 1.
		/// Keep the accessors and this order in step.
		/// </summary>
		private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
		{
			new CommonPluginNodeTerminalInfo()
			{
				Name = "x < y?",
				Direction = Direction.Output,
				Usage = TerminalUsage.Constant,
				DataType = SolvaNia.Boolean,
				SideIndex = new SideIndex(TerminalSide.Right, 0)
			},
			new CommonPluginNodeTerminalInfo()
			{
				Name = "y",
				Direction = Direction.Input,
				Usage = TerminalUsage.Value,
				DataType = SolvaNia.Double,
				SideIndex = new SideIndex(TerminalSide.Left, 1)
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

		public override int ResourceId => 1111;

		public Terminal IsXLessThanYTerminal => Terminals[0];
	}
}
