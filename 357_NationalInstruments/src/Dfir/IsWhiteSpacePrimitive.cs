/*
 * Declares a node that takes a String input named char and produces a Boolean output, and adds the
 * visitor and copy hooks the framework calls. The order of the terminal table gives the output
 * index 0 and char index 1. No SideIndex is supplied, so placement follows the base defaults.
 * Nodes come from Create or, during a copy, from CopyNodeInto, and the class keeps no state of its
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
    /// X is white space?
    /// </summary>
    public sealed class IsWhiteSpacePrimitive : Primitive
	{
		#region Construction
		/// <summary>
		/// This static array is shared across instances. Its entry order decides every Terminals[i]
		/// lookup below.
		/// </summary>
		private static readonly CommonPluginNodeTerminalInfo[] _terminalData =
		{
			new CommonPluginNodeTerminalInfo()
			{
				Name = "space, h/v tab, cr, lf, ff?",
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
		/// The constructor is private, so Create is the public factory.
		/// </summary>
		private IsWhiteSpacePrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }
		
		/// <summary>
		/// Only CopyNodeInto calls this constructor, and the copy itself is done by the base
		/// constructor.
		/// </summary>
		private IsWhiteSpacePrimitive(Diagram newParentDiagram, IsWhiteSpacePrimitive nodeToCopy, NodeCopyInfo copyInfo) : base (newParentDiagram, nodeToCopy, copyInfo)
		{
            
        }
		/// <summary>
		/// Creates a new instance of <see cref="IsWhiteSpacePrimitive"/>.
		/// </summary>
		public static IsWhiteSpacePrimitive Create(Diagram diagram)
        {
            return new IsWhiteSpacePrimitive(diagram);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Calls the visitor method specific to this node type.
            visitor.VisitIsWhiteSpacePrimitive(this);
        }
		
		/// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
			// The cast throws InvalidCastException unless the new parent is a Diagram.
			return new IsWhiteSpacePrimitive((Diagram)newParentNode, this, copyInfo);
        }
        #endregion
		
		#region Methods
		#endregion
		
        #region Data
		/// <summary>
		/// space, h/v tab, cr, lf, ff?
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
        /// These alias InputTerminal and OutputTerminal at indices 1 and 0.
        /// </summary>
        public Terminal CharTerminal => Terminals[1];
        public Terminal IsSpaceHOrVTabCrLfFfTerminal => Terminals[0];

        /// <summary>
        /// A class-specific constant that overrides the base property.
        /// </summary>
        public override int ResourceId => 1125;
    }
}
