/*
 * Declares a diagram node with one double-typed input and one UInt8-typed output. The base
 * Primitive constructor builds both terminals from the static _terminalData template. Create
 * places a new node, CopyNodeInto clones it under another diagram, and AcceptVisitor dispatches to
 * the visitor's UInt8 method. Terminal accessors depend on the template's entry order. A constant
 * overload group and the type-name sub-id implement IOverloadGroup.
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

	public sealed partial class ToUnsigned8BitIntegerPrimitive : Primitive, IOverloadGroup
	{
		#region Primitive-specific stuff

		/// <summary>
		/// Terminal creation is fully driven by _terminalData in the base constructor.
		/// </summary>
		private ToUnsigned8BitIntegerPrimitive(Diagram diagram) : base(diagram, _terminalData)
		{
			
		}

		private ToUnsigned8BitIntegerPrimitive(Diagram newParentDiagram, ToUnsigned8BitIntegerPrimitive nodeToCopy, NodeCopyInfo copyInfo) :
			base(newParentDiagram, nodeToCopy, copyInfo)
		{

			
		}

        /// <summary>
        /// The value OverloadGroup returns for every instance.
        /// </summary>
        public const string ToUnsigned8BitIntegerOverloadGroup = "NI:ToUnsigned8BitInteger";

        /// <overloads>Create() Methods</overloads>
        /// <summary>Creates a new, uninitialized instance of the ToUnsigned8BitIntegerPrimitive class.</summary>
        /// <param name="diagram">Block diagram in which to place the node.</param>
        /// <returns>ToUnsigned8BitIntegerPrimitive.</returns>
        public static ToUnsigned8BitIntegerPrimitive Create(Diagram diagram)
		{
			ToUnsigned8BitIntegerPrimitive node = new ToUnsigned8BitIntegerPrimitive(diagram);

			return node;
		}


		public override void AcceptVisitor(INodeVisitor visitor)
		{
			visitor.VisitToUnsigned8BitIntegerPrimitive(this);
		}


		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo) 
		{
			// The cast throws InvalidCastException unless newParentNode is a Diagram.
			ToUnsigned8BitIntegerPrimitive newNode = new ToUnsigned8BitIntegerPrimitive((Diagram)newParentNode, this, copyInfo);
            return newNode;
        }

		#endregion

	
		
        /// <summary>
        /// The entry order gives the output index 0 at bottom slot 0 and the input index 1 at top
        /// slot 0. Moving an entry changes what every accessor returns.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
             {
                new CommonPluginNodeTerminalInfo()
                {
                    Name = "unsigned 8bit integer",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.OutputBlockDiagramTerminal,
                    DataType = SolvaNia.UInt8,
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
            get { return ToUnsigned8BitIntegerOverloadGroup; }
        }
            
        public string OverloadGroupSubId
        {
            // Evaluates to "NationalInstruments.Dfir.ToUnsigned8BitIntegerPrimitive", the full
            // type name.
            get { return GetType().ToString(); }
        }

        public Node OriginalNode { get; set; }

		public override int ResourceId => 1143;

		/// <summary>
		/// This duplicates InputTerminal, and UnsignedEightBitIntegerTerminal duplicates
		/// OutputTerminal, by index.
		/// </summary>
		public Terminal NumberTerminal => Terminals[1];
		public Terminal UnsignedEightBitIntegerTerminal => Terminals[0];
	}
}
