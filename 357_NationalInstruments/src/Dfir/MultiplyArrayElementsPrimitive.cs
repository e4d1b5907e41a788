/*
 * Defines the node that multiplies the elements of an array, with one input of type
 * SolvaNia.DoubleArray1D and one Double output named product. Its terminal table is a fixed array
 * with the output first and the input second. So OutputTerminal and ProductTerminal read index 0,
 * and InputTerminal and NumericArrayTerminal read index 1. The node joins the overload group named
 * by MultiplyArrayElementsOverloadGroup. New nodes come from Create, copies from CopyNodeInto, and
 * visitors reach the node through AcceptVisitor.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using NationalInstruments;
using NationalInstruments.Dfir;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.Dfir
{
    #region MultiplyArrayElementsPrimitive
	public sealed class MultiplyArrayElementsPrimitive : Primitive, IOverloadGroup
	{
		public const string MultiplyArrayElementsOverloadGroup = "NI:MultiplyArrayElements";

        private MultiplyArrayElementsPrimitive(Diagram diagram) : base(diagram, _terminalData)
		{
		}

		/// <summary>
		/// Copy path used by CopyNodeInto; the node has no fields of its own, so only the base
		/// constructor does any work here.
		/// </summary>
		private MultiplyArrayElementsPrimitive( Diagram newParentDiagram,
										MultiplyArrayElementsPrimitive nodeToCopy,
										NodeCopyInfo copyInfo)
			: base( newParentDiagram, nodeToCopy, copyInfo )
		{
		}

		public static MultiplyArrayElementsPrimitive Create( Diagram diagram )
		{
			return new MultiplyArrayElementsPrimitive(diagram);
		}


		#region Properties
		public Terminal OutputTerminal
		{
			[DebuggerStepThrough]
			get {  return Terminals [0]; }
		}

        public Terminal InputTerminal
        {
            [DebuggerStepThrough]
            get { return Terminals[1]; }
        }
		#endregion

		#region Implementation Methods

        public override void AcceptVisitor(INodeVisitor visitor)
		{
			visitor.VisitMultiplyArrayElementsPrimitive(this);
		}


		protected internal override Node CopyNodeInto( Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new MultiplyArrayElementsPrimitive((Diagram)newParentNode, this, copyInfo);
		}

		#endregion

        #region IOverloadGroup Members

        public string OverloadGroup
        {
            get { return MultiplyArrayElementsOverloadGroup; }
        }

        /// <summary>
        /// A function that has the same OverloadGroupSubId would have identical terminal list.
        /// </summary>
        /// <value>The overload group sub id.</value>
		public string OverloadGroupSubId
        {
            // Yields NationalInstruments.Dfir.MultiplyArrayElementsPrimitive, the
            // namespace-qualified type name.
            get { return typeof(MultiplyArrayElementsPrimitive).ToString(); }
        }

        //If this node is a proxy ExecutionPrimitive, the original function
        public Node OriginalNode { get; set; }

        #endregion
        #region Private Helpers

        /// <summary>
        /// SideIndex puts the product in right slot 0 and the array in left slot 0. Entry order
        /// gives index 0 to the product and index 1 to the array, which the properties depend on.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
		{
			new CommonPluginNodeTerminalInfo
			{
				Name = @"product",
				Direction = Direction.Output,
				Usage = TerminalUsage.Indicator,
				DataType = SolvaNia.Double,
                SideIndex = new SideIndex(TerminalSide.Right, 0)
			},
			new CommonPluginNodeTerminalInfo
			{
				Name = "numeric array",
                Direction = Direction.Input,
                Usage = TerminalUsage.NecessaryInput,
                DataType = SolvaNia.DoubleArray1D,
                SideIndex = new SideIndex(TerminalSide.Left, 0)
			}
		};

		#endregion

        public Terminal NumericArrayTerminal => Terminals[1];
        public Terminal ProductTerminal => Terminals[0];

        public override int ResourceId => 1904;
    }
	#endregion
}
