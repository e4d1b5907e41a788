/*
 * Declares a node that takes a String input named char and produces a Boolean output, and supplies
 * the visitor and copy hooks for the node framework. The terminal table order sets the indices:
 * the output at 0 and char at 1. Without a SideIndex, each terminal's position is left to the base
 * defaults. Nodes are made by Create or copied by CopyNodeInto, and the class declares no state of
 * its own.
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
    /// X is printable ASCII?
    /// </summary>
    public sealed class IsPrintablePrimitive : Primitive
	{
		#region Construction
		/// <summary>
		/// All instances share this array. Its order ties index 0 to the output and index 1 to
		/// char.
		/// </summary>
		private static readonly CommonPluginNodeTerminalInfo[] _terminalData =
		{
			new CommonPluginNodeTerminalInfo()
			{
				Name = "printable ASCII?",
				Direction = Direction.Output,
				Usage = TerminalUsage.Specialized,
				DataType = SolvaNia.Boolean,
			},
			new CommonPluginNodeTerminalInfo()
			{
				Name = "char",
				Direction = Direction.Input,
				Usage = TerminalUsage.Direct,
				DataType = SolvaNia.String,
			},
		};
	
		/// <summary>
		/// The constructor is private, so new nodes come from Create.
		/// </summary>
		private IsPrintablePrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }
		
		/// <summary>
		/// This constructor is reached only from CopyNodeInto, and the base constructor copies
		/// everything.
		/// </summary>
		private IsPrintablePrimitive(Diagram newParentDiagram, IsPrintablePrimitive nodeToCopy, NodeCopyInfo copyInfo) : base (newParentDiagram, nodeToCopy, copyInfo)
		{
            
        }
		/// <summary>
		/// Creates a new instance of <see cref="IsPrintablePrimitive"/>.
		/// </summary>
		public static IsPrintablePrimitive Create(Diagram diagram)
        {
            return new IsPrintablePrimitive(diagram);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Dispatches to the visitor method written for this exact type.
            visitor.VisitIsPrintablePrimitive(this);
        }
		
		/// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
			// The new parent must be a Diagram, otherwise the cast throws InvalidCastException.
			return new IsPrintablePrimitive((Diagram)newParentNode, this, copyInfo);
        }
        #endregion
		
		#region Methods
		#endregion
		
        #region Data
		/// <summary>
		/// printable ASCII?
		/// </summary>
		/// <remarks>
		/// Direction=Out, Position=(Default,-1)
		/// </remarks>
		public Terminal OutputTerminal
		{
			get { return Terminals[0]; }
		}
		/// <summary>
		/// char
		/// </summary>
		/// <remarks>
		/// Direction=In, Position=(Default,-1)
		/// </remarks>
		public Terminal InputTerminal
		{
			get { return Terminals[1]; }
		}
        #endregion

        /// <summary>
        /// These are aliases over the same indices as InputTerminal and OutputTerminal.
        /// </summary>
        public Terminal CharTerminal => Terminals[1];
        public Terminal IsPrintableASCIITerminal => Terminals[0];

        /// <summary>
        /// A fixed value that overrides the base property for this class.
        /// </summary>
        public override int ResourceId => 1124;
    }
}
