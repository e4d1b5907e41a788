/*
 * Declares a diagram node with one double-typed input and one UInt64-typed output, taken by the
 * base Primitive constructor from the static _terminalData template. Create places a fresh node,
 * CopyNodeInto clones it into another diagram, and AcceptVisitor calls the visitor's UInt64
 * method. The terminal accessors rely on the template's order. The node joins a fixed overload
 * group and uses its runtime type name as the sub-id.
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

	public sealed partial class ToUnsigned64BitIntegerPrimitive : Primitive, IOverloadGroup
	{
		#region Primitive-specific stuff

		/// <summary>
		/// The base constructor builds the terminals from _terminalData, so this body stays empty.
		/// </summary>
		private ToUnsigned64BitIntegerPrimitive(Diagram diagram) : base(diagram, _terminalData)
		{
			
		}

		private ToUnsigned64BitIntegerPrimitive(Diagram newParentDiagram, ToUnsigned64BitIntegerPrimitive nodeToCopy, NodeCopyInfo copyInfo) :
			base(newParentDiagram, nodeToCopy, copyInfo)
		{

			
		}

        /// <summary>
        /// Shared by every instance through OverloadGroup.
        /// </summary>
        public const string ToUnsigned64BitIntegerOverloadGroup = "NI:ToUnsigned64BitInteger";

        /// <overloads>Create() Methods</overloads>
        /// <summary>Creates a new, uninitialized instance of the ToUnsigned64BitIntegerPrimitive class.</summary>
        /// <param name="diagram">Block diagram in which to place the node.</param>
        /// <returns>ToUnsigned64BitIntegerPrimitive.</returns>
        public static ToUnsigned64BitIntegerPrimitive Create(Diagram diagram)
		{
			ToUnsigned64BitIntegerPrimitive node = new ToUnsigned64BitIntegerPrimitive(diagram);

			return node;
		}


		public override void AcceptVisitor(INodeVisitor visitor)
		{
			visitor.VisitToUnsigned64BitIntegerPrimitive(this);
		}


		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo) 
		{
			// Requires a Diagram parent; a different node type makes this cast throw
			// InvalidCastException.
			ToUnsigned64BitIntegerPrimitive newNode = new ToUnsigned64BitIntegerPrimitive((Diagram)newParentNode, this, copyInfo);
            return newNode;
        }

		#endregion

	
		
        /// <summary>
        /// The output comes first, so it is Terminals[0] at bottom slot 0. The double input is
        /// Terminals[1] at top slot 0. The accessors below depend on this order.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
             {
                new CommonPluginNodeTerminalInfo()
                {
                    Name = "unsigned 64bit integer",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.OutputBlockDiagramTerminal,
                    DataType = SolvaNia.UInt64,
                    SideIndex = new SideIndex(TerminalSide.Bottom,0),
                },

                new CommonPluginNodeTerminalInfo()
                {
                    Name = "number",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.Constant,
                    DataType = SolvaNia.Double,
                    SideIndex = new SideIndex(TerminalSide.Top,0),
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

        public string OverloadGroup
        {
            get { return ToUnsigned64BitIntegerOverloadGroup; }
        }
            
        public string OverloadGroupSubId
        {
            // Returns the full runtime type name,
            // "NationalInstruments.Dfir.ToUnsigned64BitIntegerPrimitive".
            get { return GetType().ToString(); }
        }

        public Node OriginalNode { get; set; }

		public override int ResourceId => 1156;

		/// <summary>
		/// These two members alias InputTerminal and OutputTerminal through the same indices 1 and
		/// 0.
		/// </summary>
		public Terminal NumberTerminal => Terminals[1];
		public Terminal UnsignedSixtyFourBitIntegerTerminal => Terminals[0];
	}
}
