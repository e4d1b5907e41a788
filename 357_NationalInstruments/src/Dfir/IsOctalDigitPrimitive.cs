/*
 * Declares a node whose input char is typed String and whose output is Boolean, with visitor and
 * copy hooks for the node framework. The order of the terminal table fixes the indices: the
 * Boolean output at 0 and char at 1. No SideIndex is set, so placement falls to the base defaults.
 * Nodes are created by Create or duplicated by CopyNodeInto, and the class holds no state of its
 * own.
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
    /// X is an octal digit?
    /// </summary>
    public sealed class IsOctalDigitPrimitive : Primitive
	{
		#region Construction
		/// <summary>
		/// This static array is shared by all instances, and its entry order becomes the Terminals
		/// order.
		/// </summary>
		private static readonly CommonPluginNodeTerminalInfo[] _terminalData =
		{
			new CommonPluginNodeTerminalInfo()
			{
				Name = "octal?",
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
		/// The constructor is private, so Create is the entry point for new nodes.
		/// </summary>
		private IsOctalDigitPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }
		
		/// <summary>
		/// Only CopyNodeInto uses this constructor, and the base constructor performs the copy.
		/// </summary>
		private IsOctalDigitPrimitive(Diagram newParentDiagram, IsOctalDigitPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base (newParentDiagram, nodeToCopy, copyInfo)
		{
            
        }
		/// <summary>
		/// Creates a new instance of <see cref="IsOctalDigitPrimitive"/>.
		/// </summary>
		public static IsOctalDigitPrimitive Create(Diagram diagram)
        {
            return new IsOctalDigitPrimitive(diagram);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // This is double dispatch to the visitor method for this node type.
            visitor.VisitIsOctalDigitPrimitive(this);
        }
		
		/// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
			// The cast throws InvalidCastException if the new parent is not a Diagram.
			return new IsOctalDigitPrimitive((Diagram)newParentNode, this, copyInfo);
        }
        #endregion
		
		#region Methods
		#endregion
		
        #region Data
		/// <summary>
		/// octal?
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
        /// CharTerminal aliases InputTerminal and IsOctalTerminal aliases OutputTerminal. Note that
        /// the aliases are declared in the reverse order of their indices.
        /// </summary>
        public Terminal CharTerminal => Terminals[1];
        public Terminal IsOctalTerminal => Terminals[0];

        /// <summary>
        /// A per-class constant that overrides the base property.
        /// </summary>
        public override int ResourceId => 1129;
    }
}
