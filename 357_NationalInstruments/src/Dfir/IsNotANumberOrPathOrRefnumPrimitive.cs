/*
 * Declares a node with one input named number/path/refnum, typed Double in its terminal table, and
 * one Boolean output. It also supplies the visitor and copy hooks the node framework calls. The
 * table order sets the Terminals indices: the output at 0 and the input at 1. No SideIndex is
 * given, so terminal placement is left to the base defaults. Nodes are made by Create, or by
 * CopyNodeInto during a copy, and the class keeps no state of its own.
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
    /// X not Nan / Numeric Path / Numeric Refnum?
    /// </summary>
    public sealed class IsNotANumberOrPathOrRefnumPrimitive : Primitive
	{
		#region Construction
		/// <summary>
		/// This static array is shared by all instances. Its entry order is the only link between a
		/// terminal and the accessor that reads it.
		/// </summary>
		private static readonly CommonPluginNodeTerminalInfo[] _terminalData =
		{
			new CommonPluginNodeTerminalInfo()
			{
				Name = "NaN/Path/Refnum?",
				Direction = Direction.Output,
				Usage = TerminalUsage.Specialized,
				DataType = SolvaNia.Boolean,
			},
			new CommonPluginNodeTerminalInfo()
			{
				Name = "number/path/refnum",
				Direction = Direction.Input,
				Usage = TerminalUsage.Direct,
				DataType = SolvaNia.Double,
			},
		};
	
		/// <summary>
		/// The constructor is private, so Create is the public way to build a node.
		/// </summary>
		private IsNotANumberOrPathOrRefnumPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }
		
		/// <summary>
		/// Only CopyNodeInto calls this constructor, and all of the copying happens in the base
		/// constructor.
		/// </summary>
		private IsNotANumberOrPathOrRefnumPrimitive(Diagram newParentDiagram, IsNotANumberOrPathOrRefnumPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base (newParentDiagram, nodeToCopy, copyInfo)
		{
            
        }
		/// <summary>
		/// Creates a new instance of <see cref="IsNotANumberOrPathOrRefnumPrimitive"/>.
		/// </summary>
		public static IsNotANumberOrPathOrRefnumPrimitive Create(Diagram diagram)
        {
            return new IsNotANumberOrPathOrRefnumPrimitive(diagram);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Routes the visitor to the method written for this exact node type.
            visitor.VisitIsNotANumberOrPathOrRefnumPrimitive(this);
        }
		
		/// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
			// The cast to Diagram throws InvalidCastException if the new parent is some other kind
			// of Node.
			return new IsNotANumberOrPathOrRefnumPrimitive((Diagram)newParentNode, this, copyInfo);
        }
        #endregion
		
		#region Methods
		#endregion
		
        #region Data
		/// <summary>
		/// NaN/Path/Refnum?
		/// </summary>
		/// <remarks>
		/// Direction=Out, Position=(Default,-1)
		/// </remarks>
		public Terminal OutputTerminal
		{
			get { return Terminals[0]; }
		}
		/// <summary>
		/// number/path/refnum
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
        /// These are aliases of OutputTerminal and InputTerminal over the same indices 0 and 1.
        /// </summary>
        public Terminal IsNaNOrPathOrRefnumTerminal => Terminals[0];
        public Terminal NumberOrPathOrRefnumTerminal => Terminals[1];

        /// <summary>
        /// A per-class constant that overrides the base property and is the same for every
        /// instance.
        /// </summary>
        public override int ResourceId => 1128;
    }
}
