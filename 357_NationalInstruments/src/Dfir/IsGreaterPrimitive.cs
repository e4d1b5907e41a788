/*
 * Defines the x > y comparison node: a Boolean output, Double inputs y and x, and a
 * CompareAggregates flag that is kept in sync across copies and equivalence checks. Create starts
 * the flag at false. The copy constructor reads it from the source node, and
 * IsFunctionallyEquivalentTo reports a mismatch when the flags differ even if the base check
 * passes. Changes to the flag raise a property notification only on a real change.
 */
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
	/// Used to implement the IsGreater primitive.
	/// </summary>
	public sealed class IsGreaterPrimitive : Primitive, IHasCompareAggregatesProperty, IOverloadGroup
	{
		private bool _compareAggregates;

		private IsGreaterPrimitive(Diagram diagram)
			: base(diagram, _terminalData)
		{
			_compareAggregates = false;
		}

		private IsGreaterPrimitive(Diagram newParentDiagram, IsGreaterPrimitive nodeToCopy, NodeCopyInfo copyInfo)
			: base(newParentDiagram, nodeToCopy, copyInfo)
		{
			// Because the property setter is used, copying a node whose flag is true raises a
			// CompareAggregates notification on the new node, while copying a false flag raises
			// none.
			CompareAggregates = nodeToCopy.CompareAggregates;
		}

		public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
		{
			if (!base.IsFunctionallyEquivalentTo(compareAgainst))
				return false;

			IsGreaterPrimitive clone = compareAgainst as IsGreaterPrimitive;
			// A node that passes the base check but holds a different CompareAggregates value is
			// reported as not equivalent.
			if (CompareAggregates != clone.CompareAggregates)
				return false;

			return true;
		}

		public static IsGreaterPrimitive Create(Diagram diagram)
		{
			return new IsGreaterPrimitive(diagram);
		}

		public override void AcceptVisitor(INodeVisitor visitor) => visitor.VisitIsGreaterPrimitive(this);

		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new IsGreaterPrimitive((Diagram)newParentNode, this, copyInfo);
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
				if (_compareAggregates != value)
				{
					_compareAggregates = value;
					// The notification fires after the field already holds the new value, so
					// listeners that read CompareAggregates see the update.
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

		public string OverloadGroup => IsGreaterOverloadGroup;

		/// <summary>
		/// Yields the full type name, NationalInstruments.Dfir.IsGreaterPrimitive.
		/// </summary>
		public string OverloadGroupSubId => typeof(IsGreaterPrimitive).ToString();

		public Node OriginalNode { get; set; }

		public const string IsGreaterOverloadGroup = "NI:IsGreater";

		/// <summary>
		/// Entry order fixes the indices: 0 is the output, 1 is y and 2 is x. SideIndex still draws
		/// x in left slot 0 above y in left slot 1, so reordering entries changes XTerminal and
		/// YTerminal but not the drawn layout.
		/// </summary>
		private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
		{
			new CommonPluginNodeTerminalInfo()
			{
				Name = "x > y?",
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

		public override int ResourceId => 1110;

		public Terminal IsXGreaterThanYTerminal => Terminals[0];
	}
}
