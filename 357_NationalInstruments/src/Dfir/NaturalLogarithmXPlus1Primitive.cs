/*
 * Defines the node for ln(x+1), with one Double input x and one Double output, the output first in
 * its terminal array. It has the same shape as the natural logarithm node but calls
 * VisitNaturalLogarithmXPlus1Primitive on visitors. Create builds a new node on a diagram, and
 * CopyNodeInto builds a copy under a new parent diagram. The two index-based properties depend on
 * the array order.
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
using TerminalData = NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo;

namespace NationalInstruments.Dfir
{
    #region NaturalLogarithmXPlus1Primitive
	public sealed class NaturalLogarithmXPlus1Primitive : Primitive
	{
        private NaturalLogarithmXPlus1Primitive(Diagram diagram) : base(diagram, _terminalData)
		{
		}

		private NaturalLogarithmXPlus1Primitive( Diagram newParentDiagram,
										NaturalLogarithmXPlus1Primitive nodeToCopy,
										NodeCopyInfo copyInfo)
			: base( newParentDiagram, nodeToCopy, copyInfo )
		{
		}

		public static NaturalLogarithmXPlus1Primitive Create( Diagram diagram )
		{
			return new NaturalLogarithmXPlus1Primitive(diagram);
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
			get {  return Terminals [1]; }
		}

		#endregion

		#region Overrides

        /// <summary>
        /// Double dispatch: the visitor chooses the handling for this node type through its own
        /// Visit method.
        /// </summary>
        public override void AcceptVisitor(INodeVisitor visitor)
		{
			visitor.VisitNaturalLogarithmXPlus1Primitive(this);
		}


		protected internal override Node CopyNodeInto( Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new NaturalLogarithmXPlus1Primitive((Diagram)newParentNode, this, copyInfo);
		}

		#endregion

		#region Private Helpers

		/// <summary>
		/// Entry 0 is the output and entry 1 the input, matching OutputTerminal and InputTerminal.
		/// </summary>
		private static readonly TerminalData[] _terminalData = new TerminalData[]
		{
			new TerminalData
			{
				Name = @"ln(x+1)",
				Direction = Direction.Output,
				Usage = TerminalUsage.Indicator,
				DataType = SolvaNia.Double,
			},
			new TerminalData
			{
				Name = @"x",
				Direction = Direction.Input,
				Usage = TerminalUsage.NecessaryInput,
				DataType = SolvaNia.Double,
			},
		};

		#endregion
    }
	#endregion
}
