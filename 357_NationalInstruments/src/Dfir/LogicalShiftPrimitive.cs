/*
 * Declares a node with two Int16 inputs, x and y, and an Int16 output named x << y, together with
 * visitor and copy hooks. All three terminals share the same declared type. The table order sets
 * the indices: the output at 0, x at 1 and y at 2, with placement left to the base defaults. Nodes
 * come from Create or CopyNodeInto, and the class keeps no state of its own.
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
    /// Shift logical.
    /// </summary>
    public sealed class LogicalShiftPrimitive : Primitive
	{
		#region Construction
		/// <summary>
		/// This static array is shared by every instance. x is listed before y, so reordering these
		/// entries would swap XTerminal and YTerminal.
		/// </summary>
		private static readonly CommonPluginNodeTerminalInfo[] _terminalData =
		{
			new CommonPluginNodeTerminalInfo()
			{
				Name = "x << y",
				Direction = Direction.Output,
				Usage = TerminalUsage.Specialized,
				DataType = SolvaNia.Int16,
			},
			new CommonPluginNodeTerminalInfo()
			{
				Name = "x",
				Direction = Direction.Input,
				Usage = TerminalUsage.Direct,
				DataType = SolvaNia.Int16,
			},
			new CommonPluginNodeTerminalInfo()
			{
				Name = "y",
				Direction = Direction.Input,
				Usage = TerminalUsage.Direct,
				DataType = SolvaNia.Int16,
			},
		};
	
		/// <summary>
		/// The constructor is private, so Create is the factory for new nodes.
		/// </summary>
		private LogicalShiftPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }
		
		/// <summary>
		/// Reached only from CopyNodeInto, and the base constructor performs the copy.
		/// </summary>
		private LogicalShiftPrimitive(Diagram newParentDiagram, LogicalShiftPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base (newParentDiagram, nodeToCopy, copyInfo)
		{
            
        }
		/// <summary>
		/// Creates a new instance of <see cref="LogicalShiftPrimitive"/>.
		/// </summary>
		public static LogicalShiftPrimitive Create(Diagram diagram)
        {
            return new LogicalShiftPrimitive(diagram);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Selects the visitor method for this node type.
            visitor.VisitLogicalShiftPrimitive(this);
        }
		
		/// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
			// The new parent must be a Diagram, otherwise the cast throws InvalidCastException.
			return new LogicalShiftPrimitive((Diagram)newParentNode, this, copyInfo);
        }
        #endregion
		
		#region Methods
		#endregion
		
        #region Data
		/// <summary>
		/// x << y
		/// </summary>
		/// <remarks>
		/// Direction=Out, Position=(Default,-1)
		/// </remarks>
		public Terminal OutputTerminal
		{
			get { return Terminals[0]; }
		}
		/// <summary>
		/// x
		/// </summary>
		/// <remarks>
		/// Direction=In, Position=(Default,-1)
		/// </remarks>
		public Terminal XTerminal
		{
			// Index 1 is the x entry in the table.
			get { return Terminals[1]; }
		}
		/// <summary>
		/// y
		/// </summary>
		/// <remarks>
		/// Direction=In, Position=(Default,-1)
		/// </remarks>
		public Terminal YTerminal
		{
			// Index 2 is the y entry in the table.
			get { return Terminals[2]; }
		}
        #endregion

        /// <summary>
        /// A per-class constant that overrides the base property.
        /// </summary>
        public override int ResourceId => 1081;
    }
}
