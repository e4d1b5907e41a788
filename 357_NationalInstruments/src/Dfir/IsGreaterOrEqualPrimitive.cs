/*
 * Defines the x >= y comparison node, with a Boolean output, two Double inputs and a
 * CompareAggregates flag. A new node starts with the flag false, and a copy made through
 * CopyNodeInto takes the flag from its source. IsFunctionallyEquivalentTo treats two nodes as
 * different when their flags differ. The setter raises a change notification only when the value
 * actually changes, and all instances share the static _terminalData layout.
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
	/// Used to implement the IsGreaterOrEqual primitive.
	/// </summary>
	public sealed class IsGreaterOrEqualPrimitive : Primitive, IHasCompareAggregatesProperty, IOverloadGroup
	{
		private bool _compareAggregates;

		private IsGreaterOrEqualPrimitive(Diagram diagram)
			: base(diagram, _terminalData)
		{
			_compareAggregates = false;
		}

		private IsGreaterOrEqualPrimitive(Diagram newParentDiagram, IsGreaterOrEqualPrimitive nodeToCopy, NodeCopyInfo copyInfo)
			: base(newParentDiagram, nodeToCopy, copyInfo)
		{
			// Assigning through the property rather than the field means a source whose flag is
			// true makes the new node raise a CompareAggregates notification; a false flag equals
			// the field default and raises none.
			CompareAggregates = nodeToCopy.CompareAggregates;
		}

		public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
		{
			// The base verdict runs first, and the flag check can only turn a true result into
			// false.
			if (!base.IsFunctionallyEquivalentTo(compareAgainst))
				return false;

			IsGreaterOrEqualPrimitive clone = compareAgainst as IsGreaterOrEqualPrimitive;
			if (CompareAggregates != clone.CompareAggregates)
				return false;

			return true;
		}

		public static IsGreaterOrEqualPrimitive Create(Diagram diagram)
		{
			return new IsGreaterOrEqualPrimitive(diagram);
		}

		public override void AcceptVisitor(INodeVisitor visitor) => visitor.VisitIsGreaterOrEqualPrimitive(this);

		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new IsGreaterOrEqualPrimitive((Diagram)newParentNode, this, copyInfo);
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
				// Skipping equal values stops redundant notifications; for example, setting false
				// on a fresh node does nothing.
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
		/// Gets the y input terminal
		/// </summary>
		public Terminal YTerminal => Terminals[1];

		/// <summary>
		/// Gets the x input terminal.
		/// </summary>
		public Terminal XTerminal => Terminals[2];

		public string OverloadGroup => IsGreaterOrEqualOverloadGroup;

		public string OverloadGroupSubId => typeof(IsGreaterOrEqualPrimitive).ToString();

		public Node OriginalNode { get; set; }

		public const string IsGreaterOrEqualOverloadGroup = "NI:IsGreaterOrEqual";

		/// <summary>
		/// Array order sets the indices the accessors use: 0 is the output, 1 is y and 2 is x.
		/// SideIndex places x at left slot 0 and y at left slot 1, so the on-screen order differs
		/// from the index order.
		/// </summary>
		private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
		{
			new CommonPluginNodeTerminalInfo()
			{
				Name = "x >= y?",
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

		public override int ResourceId => 1103;

		/// <summary>
		/// This is another name for Terminals[0], the same terminal as OutputTerminal.
		/// </summary>
		public Terminal IsXGreaterThanEqualToYTerminal => Terminals[0];
	}
}
