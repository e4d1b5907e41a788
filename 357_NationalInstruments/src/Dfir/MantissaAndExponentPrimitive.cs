/*
 * Defines a diagram node with one Double input, "number", and two Double outputs, "mantissa" and
 * "exponent", built from a fixed terminal table. Both constructors are private, so nodes come only
 * from Create or, when a diagram is copied, from CopyNodeInto. The order of entries in the table
 * fixes the terminal indexes that the properties read. Visitors reach the node through
 * AcceptVisitor.
 */
using System;
using System.Collections.Generic;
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
    #region MantissaAndExponentPrimitive
	public sealed class MantissaAndExponentPrimitive : Primitive
	{
        private MantissaAndExponentPrimitive(Diagram diagram) : base(diagram, _terminalData)
		{
		}

		/// <summary>
		/// Copy constructor used by CopyNodeInto; it only passes its arguments to the base, because
		/// this type holds no fields of its own to copy.
		/// </summary>
		private MantissaAndExponentPrimitive( Diagram newParentDiagram,
										MantissaAndExponentPrimitive nodeToCopy,
										NodeCopyInfo copyInfo)
			: base( newParentDiagram, nodeToCopy, copyInfo )
		{
		}

		public static MantissaAndExponentPrimitive Create( Diagram diagram )
		{
			return new MantissaAndExponentPrimitive(diagram);
		}

		#region Properties
		/// <summary>
		/// Index 0 is the first entry of the terminal table, the "number" input; the two outputs
		/// follow at indexes 1 and 2.
		/// </summary>
		public Terminal InputTerminal
		{
			[DebuggerStepThrough]
			get {  return Terminals [0]; }
		}

		public Terminal MantissaTerminal
		{
			[DebuggerStepThrough]
			get {  return Terminals [1]; }
		}

		public Terminal ExponentTerminal
		{
			[DebuggerStepThrough]
			get {  return Terminals [2]; }
		}

		#endregion

		#region Overrides

        public override void AcceptVisitor(INodeVisitor visitor)
		{
			visitor.VisitMantissaAndExponentPrimitive(this);
		}


		/// <summary>
		/// The cast throws InvalidCastException if the new parent is not a Diagram.
		/// </summary>
		protected internal override Node CopyNodeInto( Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new MantissaAndExponentPrimitive((Diagram)newParentNode, this, copyInfo);
		}

		#endregion

		#region Private Helpers

		private static readonly List<TerminalData> _terminalData = new List<TerminalData>
		{
			new TerminalData
			{
				Name = "number",
				Direction = Direction.Input,
				Usage = TerminalUsage.NecessaryInput,
				DataType = SolvaNia.Double,
			},
			new TerminalData
			{
				Name = "mantissa",
				Direction = Direction.Output,
				Usage = TerminalUsage.Indicator,
				DataType = SolvaNia.Double,
			},
			new TerminalData
			{
				Name = "exponent",
				Direction = Direction.Output,
				Usage = TerminalUsage.Indicator,
				DataType = SolvaNia.Double,
			},
		};

		#endregion

        public override int ResourceId => 1150;
    }
	#endregion
}
