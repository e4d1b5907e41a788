/*
 * Declares a diagram node with one Double input x and one Boolean output, and supplies the
 * visitor, copy and overload-group hooks that the node framework calls. Its static terminal table
 * is passed to the base Primitive constructor. The order of that table fixes the Terminals index
 * each accessor reads: the output at 0 and the input at 1. Instances come from Create, or from
 * CopyNodeInto through the private copy constructor when a node is copied. Apart from the settable
 * OriginalNode, the class keeps no state of its own.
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
    /// X negative test.
    /// </summary>
    public sealed class IsLessThan0Primitive : Primitive, IOverloadGroup
	{
		#region Construction
		/// <summary>
		/// Every instance shares this one array, which is handed to the base constructor. Entry
		/// order becomes terminal order, so moving an entry changes which terminal each
		/// Terminals[i] accessor returns.
		/// </summary>
		private static readonly CommonPluginNodeTerminalInfo[] _terminalData =
		{
			new CommonPluginNodeTerminalInfo()
			{
				// SideIndex (Right,0) places the output on the right edge and (Left,0) places x on
				// the left edge. These positions are independent of the array index.
				Name = "x < 0?",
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
		/// The constructor is private, so code outside the class makes new nodes through Create.
		/// </summary>
		private IsLessThan0Primitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }
		
		/// <summary>
		/// Only CopyNodeInto reaches this constructor. The base receives the source node and the
		/// copy info, and this class has nothing extra to copy.
		/// </summary>
		private IsLessThan0Primitive(Diagram newParentDiagram, IsLessThan0Primitive nodeToCopy, NodeCopyInfo copyInfo) : base (newParentDiagram, nodeToCopy, copyInfo)
		{
            
        }
		/// <summary>
		/// Creates a new instance of <see cref="IsLessThan0Primitive"/>.
		/// </summary>
		public static IsLessThan0Primitive Create(Diagram diagram)
        {
            return new IsLessThan0Primitive(diagram);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // This is double dispatch: the visitor method for this concrete class is chosen here,
            // so the visitor gets the typed node without a cast.
            visitor.VisitIsLessThan0Primitive(this);
        }
		
		/// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
			// The new parent must be a Diagram, because any other Node makes this cast throw
			// InvalidCastException.
			return new IsLessThan0Primitive((Diagram)newParentNode, this, copyInfo);
        }
        #endregion
		
		#region Methods
		#endregion
		
        #region Data
		/// <summary>
		/// x<0?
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
            // Returns the shared constant, so every instance reports the same group name.
            get { return IsLessThan0OverloadGroup; }
        }

        /// <InheritDoc />
        public string OverloadGroupSubId
        {
            // Type.ToString returns the namespace-qualified type name, so this value is the same
            // for every instance.
            get { return typeof(IsLessThan0Primitive).ToString(); }
        }

        /// <summary>
        /// Defines the group of overloaded nodes.
        /// </summary>
        public const string IsLessThan0OverloadGroup = "NI:IsLessThan0";

        /// <InheritDoc />
        public Node OriginalNode
        {
            get;set;
        }
        #endregion

        /// <summary>
        /// This fixed value overrides the base property and does not vary between instances.
        /// </summary>
        public override int ResourceId => 1118;

        /// <summary>
        /// These two properties alias OutputTerminal and InputTerminal and read the same indices.
        /// If the table order changes, all four properties must change together.
        /// </summary>
        public Terminal IsXLessThan0Terminal => Terminals[0];
        public Terminal XTerminal => Terminals[1];
    }
}
