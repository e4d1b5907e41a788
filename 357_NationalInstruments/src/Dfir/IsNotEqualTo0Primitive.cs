/*
 * Declares a node with one Double input x and one Boolean output, and places both terminals with
 * explicit SideIndex values. The terminal table passed to the base constructor fixes the indices:
 * the output at 0 and x at 1. The node joins the NI:IsNotEqualTo0 overload group, dispatches to
 * its own visitor method, and is copied through CopyNodeInto and the private copy constructor.
 * OriginalNode is the only settable state the class declares.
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
    /// X != 0?
    /// </summary>
    public sealed class IsNotEqualTo0Primitive : Primitive, IOverloadGroup
	{
		#region Construction
		/// <summary>
		/// Every instance shares this array. Swapping its entries would swap what OutputTerminal
		/// and InputTerminal return.
		/// </summary>
		private static readonly CommonPluginNodeTerminalInfo[] _terminalData =
		{
			new CommonPluginNodeTerminalInfo()
			{
				// SideIndex puts the output at Right,0, and the x entry below puts the input at
				// Left,0.
				Name = "x != 0?",
				Direction = Direction.Output,
				SideIndex = new SideIndex(TerminalSide.Right,0),
				Usage = TerminalUsage.Specialized,
				DataType = SolvaNia.Boolean,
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
	
		/// <summary>
		/// The constructor is private, so new nodes come from Create.
		/// </summary>
		private IsNotEqualTo0Primitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }
		
		/// <summary>
		/// Only CopyNodeInto uses this constructor, and the base constructor does all of the
		/// copying.
		/// </summary>
		private IsNotEqualTo0Primitive(Diagram newParentDiagram, IsNotEqualTo0Primitive nodeToCopy, NodeCopyInfo copyInfo) : base (newParentDiagram, nodeToCopy, copyInfo)
		{
            
        }
		/// <summary>
		/// Creates a new instance of <see cref="IsNotEqualTo0Primitive"/>.
		/// </summary>
		public static IsNotEqualTo0Primitive Create(Diagram diagram)
        {
            return new IsNotEqualTo0Primitive(diagram);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Selects the visitor method written for this concrete node type.
            visitor.VisitIsNotEqualTo0Primitive(this);
        }
		
		/// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
			// The new parent must be a Diagram, otherwise the cast throws InvalidCastException.
			return new IsNotEqualTo0Primitive((Diagram)newParentNode, this, copyInfo);
        }
        #endregion
		
		#region Methods
		#endregion
		
        #region Data
		/// <summary>
		/// x!=0?
		/// </summary>
		/// <remarks>
		/// Direction=Out, Position=(Right,0)
		/// </remarks>
		public Terminal OutputTerminal
		{
			get { return Terminals[0]; }
		}
		/// <summary>
		/// x
		/// </summary>
		/// <remarks>
		/// Direction=In, Position=(Left,0)
		/// </remarks>
		public Terminal InputTerminal
		{
			get { return Terminals[1]; }
		}
        #endregion

        #region IOverloadGroup implementation
        /// <InheritDoc />
        public string OverloadGroup
        {
            // Every instance reports the same constant group.
            get { return IsNotEqualTo0OverloadGroup; }
        }

        /// <InheritDoc />
        public string OverloadGroupSubId
        {
            // The namespace-qualified type name is the same for all instances.
            get { return typeof(IsNotEqualTo0Primitive).ToString(); }
        }

        /// <summary>
        /// Defines the group of overloaded nodes.
        /// </summary>
        public const string IsNotEqualTo0OverloadGroup = "NI:IsNotEqualTo0";

        /// <InheritDoc />
        public Node OriginalNode
        {
            // An auto-property that the framework can set. This class does not read or write it
            // itself.
            get;set;
        }
        #endregion

        /// <summary>
        /// A fixed per-class value that overrides the base property.
        /// </summary>
        public override int ResourceId => 1116;

        /// <summary>
        /// These alias OutputTerminal and InputTerminal at indices 0 and 1, so they must change
        /// together if the table order changes.
        /// </summary>
        public Terminal IsXNotEqualTo0Terminal => Terminals[0];
        public Terminal XTerminal => Terminals[1];
    }
}
