/*
 * Declares a diagram node with one double-typed input and one output whose template type is Void.
 * The base Primitive constructor builds the terminals from the static _terminalData template.
 * Create places a new node, CopyNodeInto clones it into another diagram, and AcceptVisitor
 * dispatches to the visitor's timestamp method. The accessors read Terminals by the template's
 * order. Unlike the integer conversion nodes, this one neither joins an overload group nor gives
 * its terminals side positions.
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

	public sealed partial class ToTimestampPrimitive : Primitive
	{
		#region Primitive-specific stuff

		/// <summary>
		/// All terminal setup comes from _terminalData through the base constructor.
		/// </summary>
		private ToTimestampPrimitive(Diagram diagram) : base(diagram, _terminalData)
		{
			
		}

		private ToTimestampPrimitive(Diagram newParentDiagram, ToTimestampPrimitive nodeToCopy, NodeCopyInfo copyInfo) :
			base(newParentDiagram, nodeToCopy, copyInfo)
		{

			
		}


        /// <overloads>Create() Methods</overloads>
        /// <summary>Creates a new, uninitialized instance of the ToTimestampPrimitive class.</summary>
        /// <param name="diagram">Block diagram in which to place the node.</param>
        /// <returns>ToTimestampPrimitive.</returns>
        public static ToTimestampPrimitive Create(Diagram diagram)
		{
			ToTimestampPrimitive node = new ToTimestampPrimitive(diagram);

			return node;
		}


		public override void AcceptVisitor(INodeVisitor visitor)
		{
			visitor.VisitToTimestampPrimitive(this);
		}


		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo) 
		{
			// newParentNode must be a Diagram, or the cast throws InvalidCastException.
			ToTimestampPrimitive newNode = new ToTimestampPrimitive((Diagram)newParentNode, this, copyInfo);
            return newNode;
        }

		#endregion

	
		
        /// <summary>
        /// Order sets the indices: the output is 0 and the input is 1. No SideIndex is given, so
        /// terminal placement is left to the base defaults.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
             {
                new CommonPluginNodeTerminalInfo()
                {
                    Name = "time stamp",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.OutputBlockDiagramTerminal,
                    DataType = SolvaNia.Void,
                },

                new CommonPluginNodeTerminalInfo()
                {
                    Name = "number",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.Constant,
                    DataType = SolvaNia.Double,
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

		public override int ResourceId => 5560;

		/// <summary>
		/// These alias OutputTerminal and InputTerminal; changing one index without the other
		/// splits the pairs.
		/// </summary>
		public Terminal TimeStampTerminal => Terminals[0];
		public Terminal NumberTerminal => Terminals[1];
	}
}
