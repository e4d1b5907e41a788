/*
 * Declares a node with two UInt16 inputs, lo and hi, and one UInt32 output named (hi.lo), together
 * with visitor and copy hooks. The declared output type is twice the width of each input type. The
 * table order fixes the indices: the output at 0, lo at 1 and hi at 2. The table does not set
 * SideIndex, so positions use the base defaults. Nodes are built by Create or copied by
 * CopyNodeInto, and the class keeps no state of its own.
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
    /// Join numbers
    /// </summary>
    public sealed class JoinNumbersPrimitive : Primitive
	{
		#region Construction
		/// <summary>
		/// lo is listed before hi, so LowerHalfTerminal reads index 1 and UpperHalfTerminal reads
		/// index 2. Reordering these entries swaps the two halves.
		/// </summary>
		private static readonly CommonPluginNodeTerminalInfo[] _terminalData =
		{
			new CommonPluginNodeTerminalInfo()
			{
				Name = "(hi.lo)",
				Direction = Direction.Output,
				Usage = TerminalUsage.Specialized,
				DataType = SolvaNia.UInt32,
			},
			new CommonPluginNodeTerminalInfo()
			{
				Name = "lo",
				Direction = Direction.Input,
				Usage = TerminalUsage.Direct,
				DataType = SolvaNia.UInt16,
			},
			new CommonPluginNodeTerminalInfo()
			{
				Name = "hi",
				Direction = Direction.Input,
				Usage = TerminalUsage.Direct,
				DataType = SolvaNia.UInt16,
			},
		};
	
		/// <summary>
		/// The constructor is private, so new nodes come from Create.
		/// </summary>
		private JoinNumbersPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }
		
		/// <summary>
		/// Only CopyNodeInto uses this constructor, and the base constructor copies the node.
		/// </summary>
		private JoinNumbersPrimitive(Diagram newParentDiagram, JoinNumbersPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base (newParentDiagram, nodeToCopy, copyInfo)
		{
            
        }
		/// <summary>
		/// Creates a new instance of <see cref="JoinNumbersPrimitive"/>.
		/// </summary>
		public static JoinNumbersPrimitive Create(Diagram diagram)
        {
            return new JoinNumbersPrimitive(diagram);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Dispatches to the visitor method for this concrete type.
            visitor.VisitJoinNumbersPrimitive(this);
        }
		
		/// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
			// The new parent must be a Diagram, otherwise the cast throws InvalidCastException.
			return new JoinNumbersPrimitive((Diagram)newParentNode, this, copyInfo);
        }
        #endregion
		
		#region Methods
		#endregion
		
        #region Data
		/// <summary>
		/// (hi.lo)
		/// </summary>
		/// <remarks>
		/// Direction=Out, Position=(Default,-1)
		/// </remarks>
		public Terminal OutputTerminal
		{
			get { return Terminals[0]; }
		}
		/// <summary>
		/// lo
		/// </summary>
		/// <remarks>
		/// Direction=In, Position=(Default,-1)
		/// </remarks>
		public Terminal LowerHalfTerminal
		{
			// Index 1 is the lo entry in the table.
			get { return Terminals[1]; }
		}
		/// <summary>
		/// hi
		/// </summary>
		/// <remarks>
		/// Direction=In, Position=(Default,-1)
		/// </remarks>
		public Terminal UpperHalfTerminal
		{
			// Index 2 is the hi entry in the table.
			get { return Terminals[2]; }
		}
        #endregion

        /// <summary>
        /// A fixed value that overrides the base property for this class.
        /// </summary>
        public override int ResourceId => 1171;
    }
}
