/*
 * Declares a diagram node with one input and one output, both typed in the template as
 * two-dimensional double arrays. The base Primitive constructor builds the terminals from the
 * static _terminalData template. Create places a fresh node, CopyNodeInto clones it into another
 * diagram, and AcceptVisitor dispatches to the visitor's transpose method. The named accessors
 * alias the generic ones through the template's order.
 */
using NationalInstruments;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;


namespace NationalInstruments.Dfir
{

	public sealed partial class Transpose2DArrayPrimitive : Primitive
	{
		#region Primitive-specific stuff

		/// <summary>
		/// The terminals come from _terminalData through the base constructor; nothing else is set
		/// here.
		/// </summary>
		private Transpose2DArrayPrimitive(Diagram diagram) : base(diagram, _terminalData)
		{
			
		}

		private Transpose2DArrayPrimitive(Diagram newParentDiagram, Transpose2DArrayPrimitive nodeToCopy, NodeCopyInfo copyInfo) :
			base(newParentDiagram, nodeToCopy, copyInfo)
		{

			
		}


        /// <overloads>Create() Methods</overloads>
        /// <summary>Creates a new, uninitialized instance of the Transpose2DArrayPrimitive class.</summary>
        /// <param name="diagram">Block diagram in which to place the node.</param>
        /// <returns>Transpose2DArrayPrimitive.</returns>
        public static Transpose2DArrayPrimitive Create(Diagram diagram)
		{
			Transpose2DArrayPrimitive node = new Transpose2DArrayPrimitive(diagram);

			return node;
		}


		public override void AcceptVisitor(INodeVisitor visitor)
		{
			visitor.VisitTranspose2DArrayPrimitive(this);
		}


		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo) 
		{
			// The cast expects a Diagram and throws InvalidCastException for any other parent
			// node.
			Transpose2DArrayPrimitive newNode = new Transpose2DArrayPrimitive((Diagram)newParentNode, this, copyInfo);
            return newNode;
        }

		#endregion

	
		
        /// <summary>
        /// The output entry comes first (index 0) and the input second (index 1). Both use
        /// SolvaNia.DoubleArray2D in the template.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
             {
                new CommonPluginNodeTerminalInfo()
                {
                    Name = "transposed array",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.OutputBlockDiagramTerminal,
                    DataType = SolvaNia.DoubleArray2D,
                },

                new CommonPluginNodeTerminalInfo()
                {
                    Name = "2D array",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.Constant,
                    DataType = SolvaNia.DoubleArray2D,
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
		/// TransposedArrayTerminal equals OutputTerminal and TwoDArrayTerminal equals
		/// InputTerminal, since each pair reads the same index.
		/// </summary>
		public Terminal TransposedArrayTerminal => Terminals[0];
		public Terminal TwoDArrayTerminal => Terminals[1];

		public override int ResourceId => 1902;
	}
}
