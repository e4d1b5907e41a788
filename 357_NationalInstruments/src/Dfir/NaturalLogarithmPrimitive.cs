/*
 * Defines the natural logarithm node: one Double input x and one Double output ln(x), taken from a
 * two-entry terminal array with the output first. OutputTerminal reads index 0 and InputTerminal
 * index 1, so the array order and the properties must change together. Instances come only from
 * Create or, when copying into another diagram, from CopyNodeInto. Visitors reach the node through
 * AcceptVisitor.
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
    #region NaturalLogarithmPrimitive
	public sealed class NaturalLogarithmPrimitive : Primitive
	{
        private NaturalLogarithmPrimitive(Diagram diagram) : base(diagram, _terminalData)
		{
		}

		/// <summary>
		/// Copy constructor; the node keeps no state beyond what the base receives, so nothing else
		/// needs copying.
		/// </summary>
		private NaturalLogarithmPrimitive( Diagram newParentDiagram,
										NaturalLogarithmPrimitive nodeToCopy,
										NodeCopyInfo copyInfo)
			: base( newParentDiagram, nodeToCopy, copyInfo )
		{
		}

		public static NaturalLogarithmPrimitive Create( Diagram diagram )
		{
			return new NaturalLogarithmPrimitive(diagram);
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

        public override void AcceptVisitor(INodeVisitor visitor)
		{
			visitor.VisitNaturalLogarithmPrimitive(this);
		}


		/// <summary>
		/// newParentNode must be a Diagram; any other node makes the cast throw.
		/// </summary>
		protected internal override Node CopyNodeInto( Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new NaturalLogarithmPrimitive((Diagram)newParentNode, this, copyInfo);
		}

		#endregion

		#region Private Helpers

		private static readonly TerminalData[] _terminalData = new TerminalData[]
		{
			new TerminalData
			{
				Name = @"ln(x)",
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

        public override int ResourceId => 1209;
    }
	#endregion
}
