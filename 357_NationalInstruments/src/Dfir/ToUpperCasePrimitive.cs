/*
 * Declares a diagram node with one string-typed input and one string-typed output. The base
 * Primitive constructor builds both terminals from the static _terminalData template. Create makes
 * a new node, CopyNodeInto clones it into another diagram, and AcceptVisitor dispatches to the
 * visitor's upper-case method. The two pairs of accessors read Terminals by the template's fixed
 * order.
 */
using System;

using NationalInstruments;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;


namespace NationalInstruments.Dfir
{

	public sealed partial class ToUpperCasePrimitive : Primitive
	{
		#region Primitive-specific stuff

		/// <summary>
		/// The base constructor creates both terminals from _terminalData.
		/// </summary>
		private ToUpperCasePrimitive(Diagram diagram) : base(diagram, _terminalData)
		{
			
		}

		private ToUpperCasePrimitive(Diagram newParentDiagram, ToUpperCasePrimitive nodeToCopy, NodeCopyInfo copyInfo) :
			base(newParentDiagram, nodeToCopy, copyInfo)
		{

			
		}


        /// <overloads>Create() Methods</overloads>
        /// <summary>Creates a new, uninitialized instance of the ToUpperCasePrimitive class.</summary>
        /// <param name="diagram">Block diagram in which to place the node.</param>
        /// <returns>ToUpperCasePrimitive.</returns>
        public static ToUpperCasePrimitive Create(Diagram diagram)
		{
			ToUpperCasePrimitive node = new ToUpperCasePrimitive(diagram);

			return node;
		}


		public override void AcceptVisitor(INodeVisitor visitor)
		{
			visitor.VisitToUpperCasePrimitive(this);
		}


		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo) 
		{
			// newParentNode has to be a Diagram, or this cast throws InvalidCastException.
			ToUpperCasePrimitive newNode = new ToUpperCasePrimitive((Diagram)newParentNode, this, copyInfo);
            return newNode;
        }

		#endregion

	
		
        /// <summary>
        /// The output is listed first and so is index 0; the input is index 1. No SideIndex is set
        /// on either entry.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
             {
                new CommonPluginNodeTerminalInfo()
                {
                    Name = "all upper case string",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.OutputBlockDiagramTerminal,
                    DataType = SolvaNia.String,
                },

                new CommonPluginNodeTerminalInfo()
                {
                    Name = "string",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.Constant,
                    DataType = SolvaNia.String,
                },
            };

 
        public Terminal OutputTerminal
        {
            get { return Terminals [0]; }
        }

        public Terminal InputTerminal
        {
            get { return Terminals [1]; }
        }

		/// <summary>
		/// These are the same terminals as OutputTerminal and InputTerminal, reached by the same
		/// indices 0 and 1.
		/// </summary>
		public Terminal AllUpperCaseStringTerminal => Terminals[0];
		public Terminal StringTerminal => Terminals[1];

		public override int ResourceId => 1188;
	}
}
