/*
 * Declares a node with two Double inputs, x and y, and one Double output named logx(y), plus
 * visitor and copy hooks. The table order gives the output index 0, x index 1 and y index 2. No
 * SideIndex is set, so positions use the base defaults. Nodes are made by Create or copied through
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
    /// Base X logarithm
    /// </summary>
    public sealed class LogarithmBaseXPrimitive : Primitive
	{
		#region Construction
		/// <summary>
		/// x comes before y here, so XTerminal reads index 1 and YTerminal reads index 2. Swapping
		/// the entries would swap those two roles.
		/// </summary>
		private static readonly CommonPluginNodeTerminalInfo[] _terminalData =
		{
			new CommonPluginNodeTerminalInfo()
			{
				Name = "logx(y)",
				Direction = Direction.Output,
				Usage = TerminalUsage.Specialized,
				DataType = SolvaNia.Double,
			},
			new CommonPluginNodeTerminalInfo()
			{
				Name = "x",
				Direction = Direction.Input,
				Usage = TerminalUsage.Direct,
				DataType = SolvaNia.Double,
			},
			new CommonPluginNodeTerminalInfo()
			{
				Name = "y",
				Direction = Direction.Input,
				Usage = TerminalUsage.Direct,
				DataType = SolvaNia.Double,
			},
		};
	
		/// <summary>
		/// The constructor is private, so new nodes come from Create.
		/// </summary>
		private LogarithmBaseXPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }
		
		/// <summary>
		/// Only CopyNodeInto calls this constructor, and all copying is done by the base
		/// constructor.
		/// </summary>
		private LogarithmBaseXPrimitive(Diagram newParentDiagram, LogarithmBaseXPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base (newParentDiagram, nodeToCopy, copyInfo)
		{
            
        }
		/// <summary>
		/// Creates a new instance of <see cref="LogarithmBaseXPrimitive"/>.
		/// </summary>
		public static LogarithmBaseXPrimitive Create(Diagram diagram)
        {
            return new LogarithmBaseXPrimitive(diagram);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Dispatches to the visitor method for this exact type.
            visitor.VisitLogarithmBaseXPrimitive(this);
        }
		
		/// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
			// The cast throws InvalidCastException if the new parent is not a Diagram.
			return new LogarithmBaseXPrimitive((Diagram)newParentNode, this, copyInfo);
        }
        #endregion
		
		#region Methods
		#endregion
		
        #region Data
		/// <summary>
		/// logx(y)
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
			// Index 2 is the y entry, the last one in the table.
			get { return Terminals[2]; }
		}
        #endregion

        /// <summary>
        /// A fixed value that overrides the base property for this class.
        /// </summary>
        public override int ResourceId => 1224;
    }
}
