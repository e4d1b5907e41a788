/*
 * Defines the max and min diagram node, which takes Double inputs x and y and gives max(x,y) and
 * min(x,y) outputs. It also carries a CompareAggregates flag that is part of its identity. The
 * flag starts false and is carried over when the node is copied. It raises a property change only
 * when its value actually changes. It makes IsFunctionallyEquivalentTo return false when two nodes
 * disagree on it. The node belongs to the overload group named by MaxAndMinOverloadGroup, with its
 * type name as sub id.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using NationalInstruments;
using NationalInstruments.Dfir;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.RuntimeSerialization;
using TerminalData = NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo;

namespace NationalInstruments.Dfir
{
    #region MaxAndMinPrimitive
	public sealed class MaxAndMinPrimitive : Primitive, IOverloadGroup, IHasCompareAggregatesProperty
	{
		private bool _compareAggregates;

		public const string MaxAndMinOverloadGroup = "NI:MaxAndMin";

        private MaxAndMinPrimitive(Diagram diagram) : base(diagram, _terminalData)
		{
			_compareAggregates = false;
		}

		private MaxAndMinPrimitive( Diagram newParentDiagram,
										MaxAndMinPrimitive nodeToCopy,
										NodeCopyInfo copyInfo)
			: base( newParentDiagram, nodeToCopy, copyInfo )
		{
			// The value is assigned through the property rather than the field, so copying a node
			// whose flag is true raises a CompareAggregates change notification during
			// construction.
			this.CompareAggregates = nodeToCopy.CompareAggregates;
		}

		/// <summary>
		/// Base equivalence is checked first, and the flag is compared only when that passes. So
		/// two nodes that match in every other way still differ when one compares aggregates and
		/// the other does not.
		/// </summary>
		public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
		{
			if (!base.IsFunctionallyEquivalentTo(compareAgainst))
			{
				return false;
			}

			var maxAndMin = compareAgainst as MaxAndMinPrimitive;

			if (this.CompareAggregates != maxAndMin.CompareAggregates)
			{
				return false;
			}

			return true;
		}



		public static MaxAndMinPrimitive Create( Diagram diagram )
		{
			return new MaxAndMinPrimitive(diagram);
		}

		#region Properties
		public bool CompareAggregates
		{
			[DebuggerStepThrough]
			get {  return this._compareAggregates; }
			set
			{
				// The guard keeps repeated assignments of the same value from raising change
				// notifications.
				if (this._compareAggregates != value)
				{
					this._compareAggregates = value;
					NotifyPropertyChange("CompareAggregates");
				}
			}
		}

		public Terminal MinValueTerminal
		{
			[DebuggerStepThrough]
			get {  return Terminals [0]; }
		}

		public Terminal MaxValueTerminal
		{
			[DebuggerStepThrough]
			get {  return Terminals [1]; }
		}

		public Terminal YTerminal
		{
			[DebuggerStepThrough]
			get {  return Terminals [2]; }
		}

		public Terminal XTerminal
		{
			[DebuggerStepThrough]
			get {  return Terminals [3]; }
		}

		#endregion

		#region Overrides

        public override void AcceptVisitor(INodeVisitor visitor)
		{
			visitor.VisitMaxAndMinPrimitive(this);
		}


		protected internal override Node CopyNodeInto( Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new MaxAndMinPrimitive((Diagram)newParentNode, this, copyInfo);
		}

		#endregion

		#region Private Helpers

		/// <summary>
		/// List order gives the terminal indexes: min 0, max 1, y 2, x 3. SideIndex sets placement
		/// instead: outputs go on the right with max in slot 0 and min in slot 1, and inputs on the
		/// left with x in slot 0 and y in slot 1. So index and slot differ; for example,
		/// MinValueTerminal is Terminals[0] yet sits in right slot 1.
		/// </summary>
		private static readonly List<TerminalData> _terminalData = new List<TerminalData>
		{
			new TerminalData
			{
				Name = @"min(x,y)",
				Direction = Direction.Output,
				Usage = TerminalUsage.Indicator,
				DataType = SolvaNia.Double,
				SideIndex = new SideIndex(TerminalSide.Right, 1),
			},
			new TerminalData
			{
				Name = @"max(x,y)",
				Direction = Direction.Output,
				Usage = TerminalUsage.Indicator,
				DataType = SolvaNia.Double,
				SideIndex = new SideIndex(TerminalSide.Right, 0),
			},
			new TerminalData
			{
				Name = @"y",
				Direction = Direction.Input,
				Usage = TerminalUsage.NecessaryInput,
				DataType = SolvaNia.Double,
				SideIndex = new SideIndex(TerminalSide.Left, 1),
			},
			new TerminalData
			{
				Name = @"x",
				Direction = Direction.Input,
				Usage = TerminalUsage.NecessaryInput,
				DataType = SolvaNia.Double,
				SideIndex = new SideIndex(TerminalSide.Left, 0),
			}
		};

		#endregion

        #region IOverloadGroup Members

        public string OverloadGroup
        {
            get { return MaxAndMinOverloadGroup; }
        }

        /// <summary>
        /// A function that has the same OverloadGroupSubId would have identical terminal list.
        /// </summary>
        /// <value>The overload group sub id.</value>
        public string OverloadGroupSubId
        {
            // Returns NationalInstruments.Dfir.MaxAndMinPrimitive, since typeof(...).ToString()
            // gives the namespace-qualified type name.
            get { return typeof(MaxAndMinPrimitive).ToString(); }
        }

        //If this node is a proxy ExecutionPrimitive, the original function
        public Node OriginalNode { get; set; }

        #endregion

        /// <summary>
        /// Shorter names for Terminals[1] and Terminals[0], the same terminals that
        /// MaxValueTerminal and MinValueTerminal return.
        /// </summary>
        public Terminal MaxTerminal => Terminals[1];
        public Terminal MinTerminal => Terminals[0];

        public override int ResourceId => 1108;
    }
	#endregion
}
