/*
 * Declares a node that takes a String input named char and produces an Int16 output named class
 * number, and supplies the visitor and copy hooks the framework calls. The terminal table order
 * gives the output index 0 and char index 1, with placement left to the base defaults. Nodes are
 * built by Create or copied by CopyNodeInto, and the class keeps no state of its own.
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
    /// Lexical class
    /// </summary>
    public sealed class LexicalClassPrimitive : Primitive
	{
		#region Construction
		/// <summary>
		/// This static array is shared by every instance, and its order becomes the Terminals
		/// order.
		/// </summary>
		private static readonly CommonPluginNodeTerminalInfo[] _terminalData =
		{
			new CommonPluginNodeTerminalInfo()
			{
				Name = "class number",
				Direction = Direction.Output,
				Usage = TerminalUsage.Specialized,
				DataType = SolvaNia.Int16,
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
		/// The constructor is private, so Create is the way to make a new node.
		/// </summary>
		private LexicalClassPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }
		
		/// <summary>
		/// Reached only from CopyNodeInto, and the base constructor does all of the copying.
		/// </summary>
		private LexicalClassPrimitive(Diagram newParentDiagram, LexicalClassPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base (newParentDiagram, nodeToCopy, copyInfo)
		{
            
        }
		/// <summary>
		/// Creates a new instance of <see cref="LexicalClassPrimitive"/>.
		/// </summary>
		public static LexicalClassPrimitive Create(Diagram diagram)
        {
            return new LexicalClassPrimitive(diagram);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Selects the visitor method for this node type.
            visitor.VisitLexicalClassPrimitive(this);
        }
		
		/// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
			// The new parent must be a Diagram, otherwise the cast throws InvalidCastException.
			return new LexicalClassPrimitive((Diagram)newParentNode, this, copyInfo);
        }
        #endregion
		
		#region Methods
		#endregion
		
        #region Data
		/// <summary>
		/// class number
		/// </summary>
		/// <remarks>
		/// Direction=Out, Position=(Default,-1)
		/// </remarks>
		public Terminal OutputTerminal
		{
			// The Int16 class number output is the first table entry, so it is index 0.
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
        /// A per-class constant that overrides the base property.
        /// </summary>
        public override int ResourceId => 1126;
    }
}
