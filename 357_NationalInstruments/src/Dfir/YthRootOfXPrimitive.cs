/*
 * Declares a diagram node with one double-typed output and two double-typed inputs named x and y.
 * The base Primitive constructor builds all three terminals from the static _terminalData
 * template. Create places a fresh node, CopyNodeInto clones it under another diagram, and
 * AcceptVisitor dispatches to the visitor's matching method. OutputTerminal, XTerminal and
 * YTerminal each read a fixed index that mirrors the template's order.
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

	public sealed partial class YthRootOfXPrimitive : Primitive
	{
		#region Primitive-specific stuff

		/// <summary>
		/// The base constructor creates the three terminals from _terminalData; nothing else is
		/// initialised.
		/// </summary>
		private YthRootOfXPrimitive(Diagram diagram) : base(diagram, _terminalData)
		{
			
		}

		private YthRootOfXPrimitive(Diagram newParentDiagram, YthRootOfXPrimitive nodeToCopy, NodeCopyInfo copyInfo) :
			base(newParentDiagram, nodeToCopy, copyInfo)
		{

			
		}


        /// <overloads>Create() Methods</overloads>
        /// <summary>Creates a new, uninitialized instance of the YthRootOfXPrimitive class.</summary>
        /// <param name="diagram">Block diagram in which to place the node.</param>
        /// <returns>YthRootOfXPrimitive.</returns>
        public static YthRootOfXPrimitive Create(Diagram diagram)
		{
			YthRootOfXPrimitive node = new YthRootOfXPrimitive(diagram);

			return node;
		}


		public override void AcceptVisitor(INodeVisitor visitor)
		{
			visitor.VisitYthRootOfXPrimitive(this);
		}


		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo) 
		{
			// The cast assumes newParentNode is a Diagram and throws InvalidCastException
			// otherwise.
			YthRootOfXPrimitive newNode = new YthRootOfXPrimitive((Diagram)newParentNode, this, copyInfo);
            return newNode;
        }

		#endregion

	
		
        /// <summary>
        /// The order defines the indices: the "y-th root(x)" output is 0, x is 1 and y is 2, all
        /// typed Double. Swapping the x and y entries would swap what XTerminal and YTerminal
        /// return.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
             {
                new CommonPluginNodeTerminalInfo()
                {
                    Name = "y-th root(x)",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.OutputBlockDiagramTerminal,
                    DataType = SolvaNia.Double,
                },

                new CommonPluginNodeTerminalInfo()
                {
                    Name = "x",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.Constant,
                    DataType = SolvaNia.Double,
                },

                new CommonPluginNodeTerminalInfo()
                {
                    Name = "y",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.Constant,
                    DataType = SolvaNia.Double,
                },
            };

 
        public Terminal OutputTerminal
        {
            get { return Terminals [0]; }
        }

        /// <summary>
        /// Reads index 1, the second template entry, named "x".
        /// </summary>
        public Terminal XTerminal
        {
            get { return Terminals [1]; }
        }

        /// <summary>
        /// Reads index 2, the last template entry, named "y".
        /// </summary>
        public Terminal YTerminal
        {
            get { return Terminals [2]; }
        }

		public override int ResourceId => 23062;
	}
}
