/*
 * Declares a diagram node with one double-typed input and one single-typed output. The base
 * Primitive constructor builds the node's terminals from the static _terminalData template. Create
 * places a fresh node on a diagram, CopyNodeInto clones it into another diagram through the copy
 * constructor, and AcceptVisitor hands the node to the visitor's matching method. Every terminal
 * accessor reads Terminals by the template's order, so that order is the contract they all share.
 * Through IOverloadGroup the node also reports a fixed group string and a sub-id taken from its
 * runtime type.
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

	public sealed partial class ToSinglePrecisionFloatPrimitive : Primitive, IOverloadGroup
	{
		#region Primitive-specific stuff

		/// <summary>
		/// The base constructor builds both terminals from _terminalData, so no per-node setup is
		/// needed here.
		/// </summary>
		private ToSinglePrecisionFloatPrimitive(Diagram diagram) : base(diagram, _terminalData)
		{
			
		}

		private ToSinglePrecisionFloatPrimitive(Diagram newParentDiagram, ToSinglePrecisionFloatPrimitive nodeToCopy, NodeCopyInfo copyInfo) :
			base(newParentDiagram, nodeToCopy, copyInfo)
		{

			
		}

        /// <summary>
        /// OverloadGroup returns this constant, so every instance of this class reports the same
        /// group.
        /// </summary>
        public const string ToSinglePrecisionFloatOverloadGroup = "NI:ToSinglePrecisionFloat";

        /// <overloads>Create() Methods</overloads>
        /// <summary>Creates a new, uninitialized instance of the ToSinglePrecisionFloatPrimitive class.</summary>
        /// <param name="diagram">Block diagram in which to place the node.</param>
        /// <returns>ToSinglePrecisionFloatPrimitive.</returns>
        public static ToSinglePrecisionFloatPrimitive Create(Diagram diagram)
		{
			ToSinglePrecisionFloatPrimitive node = new ToSinglePrecisionFloatPrimitive(diagram);

			return node;
		}


		public override void AcceptVisitor(INodeVisitor visitor)
		{
			visitor.VisitToSinglePrecisionFloatPrimitive(this);
		}


		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo) 
		{
			// The cast requires newParentNode to be a Diagram; passing any other Node type throws
			// InvalidCastException.
			ToSinglePrecisionFloatPrimitive newNode = new ToSinglePrecisionFloatPrimitive((Diagram)newParentNode, this, copyInfo);
            return newNode;
        }

		#endregion

	
		
        /// <summary>
        /// Entry order fixes terminal indices: the output is Terminals[0] and the input is
        /// Terminals[1]. Reordering these entries silently retargets every accessor below. The
        /// output sits at bottom slot 0 and the input at top slot 0.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
             {
                new CommonPluginNodeTerminalInfo()
                {
                    Name = "single precision float",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.OutputBlockDiagramTerminal,
                    DataType = SolvaNia.Single,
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
            get { return ToSinglePrecisionFloatOverloadGroup; }
        }
            
        public string OverloadGroupSubId
        {
            // Returns the full runtime type name, here
            // "NationalInstruments.Dfir.ToSinglePrecisionFloatPrimitive".
            get { return GetType().ToString(); }
        }

        public Node OriginalNode { get; set; }

		public override int ResourceId => 1146;

		/// <summary>
		/// This is the same terminal as InputTerminal, and SinglePrecisionFloatTerminal is the same
		/// as OutputTerminal. Each pair stays in agreement only while both members read the same
		/// index.
		/// </summary>
		public Terminal NumberTerminal => Terminals[1];
		public Terminal SinglePrecisionFloatTerminal => Terminals[0];
	}
}
