/*
 * Declares a diagram node with one double-typed input and one UInt32-typed output, both built by
 * the base Primitive constructor from the static _terminalData template. Create adds a new node to
 * a diagram, CopyNodeInto clones it under a new parent diagram, and AcceptVisitor dispatches to
 * the visitor's UInt32 method. The accessors index Terminals in the template's order.
 * IOverloadGroup is met with a constant group and the runtime type name.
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

	public sealed partial class ToUnsigned32BitIntegerPrimitive : Primitive, IOverloadGroup
	{
		#region Primitive-specific stuff

		/// <summary>
		/// The base constructor creates the terminals from _terminalData; no other initialisation
		/// happens here.
		/// </summary>
		private ToUnsigned32BitIntegerPrimitive(Diagram diagram) : base(diagram, _terminalData)
		{
			
		}

		private ToUnsigned32BitIntegerPrimitive(Diagram newParentDiagram, ToUnsigned32BitIntegerPrimitive nodeToCopy, NodeCopyInfo copyInfo) :
			base(newParentDiagram, nodeToCopy, copyInfo)
		{

			
		}

        /// <summary>
        /// OverloadGroup returns this constant, so every instance reports the same group.
        /// </summary>
        public const string ToUnsigned32BitIntegerOverloadGroup = "NI:ToUnsigned32BitInteger";

        /// <overloads>Create() Methods</overloads>
        /// <summary>Creates a new, uninitialized instance of the ToUnsigned32BitIntegerPrimitive class.</summary>
        /// <param name="diagram">Block diagram in which to place the node.</param>
        /// <returns>ToUnsigned32BitIntegerPrimitive.</returns>
        public static ToUnsigned32BitIntegerPrimitive Create(Diagram diagram)
		{
			ToUnsigned32BitIntegerPrimitive node = new ToUnsigned32BitIntegerPrimitive(diagram);

			return node;
		}


		public override void AcceptVisitor(INodeVisitor visitor)
		{
			visitor.VisitToUnsigned32BitIntegerPrimitive(this);
		}


		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo) 
		{
			// A newParentNode that is not a Diagram throws InvalidCastException at this cast.
			ToUnsigned32BitIntegerPrimitive newNode = new ToUnsigned32BitIntegerPrimitive((Diagram)newParentNode, this, copyInfo);
            return newNode;
        }

		#endregion

	
		
        /// <summary>
        /// Position in this array becomes the terminal index: the output is 0 (bottom slot 0) and
        /// the input is 1 (top slot 0). The accessors hard-code those numbers.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
             {
                new CommonPluginNodeTerminalInfo()
                {
                    Name = "unsigned 32bit integer",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.OutputBlockDiagramTerminal,
                    DataType = SolvaNia.UInt32,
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
            get { return ToUnsigned32BitIntegerOverloadGroup; }
        }
            
        public string OverloadGroupSubId
        {
            // Gives "NationalInstruments.Dfir.ToUnsigned32BitIntegerPrimitive", the full type
            // name.
            get { return GetType().ToString(); }
        }

        public Node OriginalNode { get; set; }

		public override int ResourceId => 1145;

		/// <summary>
		/// This reads the same terminal as InputTerminal, and the next line reads the same terminal
		/// as OutputTerminal.
		/// </summary>
		public Terminal NumberTerminal => Terminals[1];
		public Terminal UnsignedThirtyTwoBitIntegerTerminal => Terminals[0];
	}
}
