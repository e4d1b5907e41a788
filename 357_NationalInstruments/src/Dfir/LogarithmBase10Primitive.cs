/*
 * Declares a node with one Double input x and one Double output named log(x), and supplies the
 * visitor and copy hooks the framework calls. Because of the table order, the output is
 * Terminals[0] and x is Terminals[1]. No SideIndex is set, so placement follows the base defaults.
 * Nodes come from Create or from CopyNodeInto, and the class keeps no state of its own.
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
    /// Base 10 logarithm
    /// </summary>
    public sealed class LogarithmBase10Primitive : Primitive
	{
		#region Construction
		/// <summary>
		/// Every instance shares this array. Swapping its two entries would swap what the two
		/// accessors return.
		/// </summary>
		private static readonly CommonPluginNodeTerminalInfo[] _terminalData =
		{
			new CommonPluginNodeTerminalInfo()
			{
				Name = "log(x)",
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
		};
	
		/// <summary>
		/// The constructor is private, so new nodes are made through Create.
		/// </summary>
		private LogarithmBase10Primitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }
		
		/// <summary>
		/// Only CopyNodeInto calls this constructor, and the base constructor handles the copy.
		/// </summary>
		private LogarithmBase10Primitive(Diagram newParentDiagram, LogarithmBase10Primitive nodeToCopy, NodeCopyInfo copyInfo) : base (newParentDiagram, nodeToCopy, copyInfo)
		{
            
        }
		/// <summary>
		/// Creates a new instance of <see cref="LogarithmBase10Primitive"/>.
		/// </summary>
		public static LogarithmBase10Primitive Create(Diagram diagram)
        {
            return new LogarithmBase10Primitive(diagram);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // This is double dispatch to this type's visitor method.
            visitor.VisitLogarithmBase10Primitive(this);
        }
		
		/// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
			// The cast to Diagram throws InvalidCastException for any other kind of parent node.
			return new LogarithmBase10Primitive((Diagram)newParentNode, this, copyInfo);
        }
        #endregion
		
		#region Methods
		#endregion
		
        #region Data
		/// <summary>
		/// log(x)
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
		public Terminal InputTerminal
		{
			// x is the second table entry, which gives it index 1.
			get { return Terminals[1]; }
		}
        #endregion

        /// <summary>
        /// A fixed per-class value that overrides the base property.
        /// </summary>
        public override int ResourceId => 1210;
    }
}
