/*
 * Declares a two-input comparison node, with Double inputs x and y and a Boolean output, that
 * carries one setting of its own, CompareAggregates. The flag starts false and is carried into
 * copies made by CopyNodeInto. It raises a property-change notification only when its value really
 * changes, and it takes part in IsFunctionallyEquivalentTo. The node also joins the NI:IsNotEqual
 * overload group and dispatches to its own visitor method. Terminal indices follow the table
 * order: the output at 0, y at 1 and x at 2.
 */
using NationalInstruments;
using NationalInstruments.CommonModel;
using System;
using System.Collections.Immutable;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Dfir
{
    //==============================================================
	//  Primitive Decls
	//==============================================================
	
	/// <summary>
    /// XY neq?
    /// </summary>
    public sealed class IsNotEqualPrimitive : Primitive, IHasCompareAggregatesProperty, IOverloadGroup
	{
		#region Construction
		/// <summary>
		/// y is listed before x, so y gets index 1 and x gets index 2. SideIndex still puts x at
		/// Left,0 above y at Left,1, so array order and edge order differ.
		/// </summary>
		private static readonly CommonPluginNodeTerminalInfo[] _terminalData =
		{
			new CommonPluginNodeTerminalInfo()
			{
				Name = "x != y?",
				Direction = Direction.Output,
				SideIndex = new SideIndex(TerminalSide.Right,0),
				Usage = TerminalUsage.Specialized,
				DataType = SolvaNia.Boolean,
			},
			new CommonPluginNodeTerminalInfo()
			{
				Name = "y",
				Direction = Direction.Input,
				SideIndex = new SideIndex(TerminalSide.Left,1),
				Usage = TerminalUsage.Direct,
				DataType = SolvaNia.Double,
			},
			new CommonPluginNodeTerminalInfo()
			{
				Name = "x",
				Direction = Direction.Input,
				SideIndex = new SideIndex(TerminalSide.Left,0),
				Usage = TerminalUsage.Direct,
				DataType = SolvaNia.Double,
			},
		};
	
		private IsNotEqualPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
			// The field is assigned directly rather than through the property, so building a new
			// node raises no property-change notification.
			_compareAggregates = false;
        }
		
		private IsNotEqualPrimitive(Diagram newParentDiagram, IsNotEqualPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base (newParentDiagram, nodeToCopy, copyInfo)
		{
            // The value is copied through the property. A true source value therefore notifies on
            // the new node, while false matches the field's default false and raises nothing.
            CompareAggregates = nodeToCopy.CompareAggregates;
        }
        /// <inheritdoc />
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            // The base comparison is checked first, and a false from it ends the test without
            // looking at the flag.
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
            {
                return false;
            }

            var castNode = compareAgainst as IsNotEqualPrimitive;
            // Two nodes that match in everything the base checks are still not equivalent if only
            // one of them compares aggregates.
            if (CompareAggregates != castNode.CompareAggregates)
            {
                return false;
            }
            return true;
        }
		/// <summary>
		/// Creates a new instance of <see cref="IsNotEqualPrimitive"/>.
		/// </summary>
		public static IsNotEqualPrimitive Create(Diagram diagram)
        {
            return new IsNotEqualPrimitive(diagram);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitIsNotEqualPrimitive(this);
        }
		
		/// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
			return new IsNotEqualPrimitive((Diagram)newParentNode, this, copyInfo);
        }
        #endregion
		
		#region Methods
		#endregion
		
        #region Data
		/// <summary>
		/// Gets or sets whether to compare aggregates.
		/// </summary>
		/// <remarks>
		/// Default: false
		/// </remarks>
		public bool CompareAggregates
		{
			get
			{
				return _compareAggregates;
			}
			set
			{
				// The guard means that setting the current value again leaves the field unchanged
				// and sends no notification.
				if(_compareAggregates != value)
				{
					_compareAggregates = value;
					// Using nameof keeps the notified name in step with the property if the
					// property is renamed.
					NotifyPropertyChange(nameof(CompareAggregates));
				}
			}
		}
		
		/// <summary>
		/// x!=y?
		/// </summary>
		/// <remarks>
		/// Direction=Out, Position=(Right,0)
		/// </remarks>
		public Terminal OutputTerminal
		{
			get { return Terminals[0]; }
		}
		/// <summary>
		/// y
		/// </summary>
		/// <remarks>
		/// Direction=In, Position=(Left,1)
		/// </remarks>
		public Terminal YTerminal
		{
			get { return Terminals[1]; }
		}
		/// <summary>
		/// x
		/// </summary>
		/// <remarks>
		/// Direction=In, Position=(Left,0)
		/// </remarks>
		public Terminal XTerminal
		{
			// x is the last table entry, so it is index 2 even though it is the top-left input.
			get { return Terminals[2]; }
		}
        #endregion
		
		#region prohibit terminals
		#endregion

        #region IOverloadGroup implementation
        /// <InheritDoc />
        public string OverloadGroup
        {
            get { return IsNotEqualOverloadGroup; }
        }

        /// <InheritDoc />
        public string OverloadGroupSubId
        {
            // Returns the namespace-qualified type name, which is constant for the class.
            get { return typeof(IsNotEqualPrimitive).ToString(); }
        }

        /// <summary>
        /// Defines the group of overloaded nodes.
        /// </summary>
        public const string IsNotEqualOverloadGroup = "NI:IsNotEqual";

        /// <InheritDoc />
        public Node OriginalNode
        {
            get;set;
        }
        #endregion
		/// <summary>
		/// Backing field for CompareAggregates. The constructors set it either directly or through
		/// the property, as described at each constructor.
		/// </summary>
		bool _compareAggregates;

        /// <summary>
        /// A class-specific constant that overrides the base property.
        /// </summary>
        public override int ResourceId => 1105;

        /// <summary>
        /// Reads the same index, 0, as OutputTerminal.
        /// </summary>
        public Terminal IsXNotEqualToYTerminal => Terminals[0];
    }
}
