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
	/// IsLessOrEqual primitive. 
	/// This primitive takes in 2 values and returns True if x is less than or 
	/// equal to y and False otherwise.
	/// </summary>
	public sealed class IsLessOrEqualPrimitive : Primitive, IHasCompareAggregatesProperty, IOverloadGroup
	{
		/// <summary>
		/// Persisted through the XmlAttribute on CompareAggregates and hidden from the property
		/// browser; it defaults to false.
		/// </summary>
		private bool _compareAggregates;

		private IsLessOrEqualPrimitive(Diagram diagram)
			: base(diagram, _terminalData)
		{
			_compareAggregates = false;
		}

		private IsLessOrEqualPrimitive(Diagram newParentDiagram, IsLessOrEqualPrimitive nodeToCopy, NodeCopyInfo copyInfo)
			: base(newParentDiagram, nodeToCopy, copyInfo)
		{
			// Setting through the property means a true value fires NotifyPropertyChange on the
			// new copy.
			CompareAggregates = nodeToCopy.CompareAggregates;
		}

		/// <summary>
		/// Overridden for custom functional equivalence.
		/// </summary>
		/// <param name="compareAgainst">The node to compare against for functional equivalence.</param>
		/// <returns>False if the nodes are not of same type, or their CompareAggregates values are not the same.</returns>
		public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
		{
			// The base check runs first; the cast below relies on it to rule out other node types,
			// since as returns null otherwise.
			if (!base.IsFunctionallyEquivalentTo(compareAgainst))
				return false;

			IsLessOrEqualPrimitive clone = compareAgainst as IsLessOrEqualPrimitive;
			// Differing aggregate modes make the nodes non-equivalent, even when their terminals
			// match.
			if (CompareAggregates != clone.CompareAggregates)
				return false;

			return true;
		}

		public static IsLessOrEqualPrimitive Create(Diagram diagram)
		{
			return new IsLessOrEqualPrimitive(diagram);
		}

		public override void AcceptVisitor(INodeVisitor visitor) => visitor.VisitIsLessOrEqualPrimitive(this);

		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new IsLessOrEqualPrimitive((Diagram)newParentNode, this, copyInfo);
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
				// Notification fires only when the value actually changes.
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
		/// Overload group id; keep it unique among the comparison primitives.
		/// </summary>
		public string OverloadGroup => IsLessOrEqualOverloadGroup;

		public string OverloadGroupSubId => typeof(IsLessOrEqualPrimitive).ToString();

		public Node OriginalNode { get; set; }

		public const string IsLessOrEqualOverloadGroup = "NI:IsLessOrEqual";

		/// <summary>
		/// The indexes are output 0, y 1, x 2, while the layout puts x in left slot 0 and y in slot
		/// 1. Changing either alone swaps which input an accessor means.
		/// </summary>
		private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
		{
			new CommonPluginNodeTerminalInfo()
			{
				Name = "x <= y?",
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

		public override int ResourceId => 1104;

		public Terminal IsXLessThanEqualToYTerminal => Terminals[0];
	}
}
