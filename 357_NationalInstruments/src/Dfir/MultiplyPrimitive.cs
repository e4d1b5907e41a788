/*
 * Defines the multiply node, with Double inputs x and y and a Double output x*y listed first in
 * its terminal table. The creating constructor calls ClearTerminalTypes after the base constructor
 * has received the table. The copy constructor does not make that call, so only newly created
 * nodes go through that step. Create, CopyNodeInto and AcceptVisitor follow the same pattern as
 * the other primitive nodes here.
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
    #region MultiplyPrimitive
	public sealed class MultiplyPrimitive : Primitive
	{
        private MultiplyPrimitive(Diagram diagram) : base(diagram, _terminalData)
		{
			ClearTerminalTypes();
		}

		private MultiplyPrimitive( Diagram newParentDiagram,
										MultiplyPrimitive nodeToCopy,
										NodeCopyInfo copyInfo)
			: base( newParentDiagram, nodeToCopy, copyInfo )
		{
		}

		public static MultiplyPrimitive Create( Diagram diagram )
		{
			return new MultiplyPrimitive(diagram);
		}

		#region Properties
		public Terminal OutputTerminal
		{
			[DebuggerStepThrough]
			get {  return Terminals [0]; }
		}

		public Terminal YTerminal
		{
			[DebuggerStepThrough]
			get {  return Terminals [1]; }
		}

		public Terminal XTerminal
		{
			[DebuggerStepThrough]
			get {  return Terminals [2]; }
		}

		#endregion

		#region Overrides

        public override void AcceptVisitor(INodeVisitor visitor)
		{
			visitor.VisitMultiplyPrimitive(this);
		}


		/// <summary>
		/// Throws InvalidCastException when newParentNode is not a Diagram.
		/// </summary>
		protected internal override Node CopyNodeInto( Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new MultiplyPrimitive((Diagram)newParentNode, this, copyInfo);
		}

		#endregion

		#region Private Helpers

		/// <summary>
		/// Order sets the indexes: output 0, y 1, x 2. XTimesYTerminal below is another name for
		/// index 0.
		/// </summary>
		private static readonly List<TerminalData> _terminalData = new List<TerminalData>
		{
			new TerminalData
			{
				Name = @"x*y",
				Direction = Direction.Output,
				Usage = TerminalUsage.Indicator,
				DataType = SolvaNia.Double,
			},
			new TerminalData
			{
				Name = @"y",
				Direction = Direction.Input,
				Usage = TerminalUsage.NecessaryInput,
				DataType = SolvaNia.Double,
			},
			new TerminalData
			{
				Name = @"x",
				Direction = Direction.Input,
				Usage = TerminalUsage.NecessaryInput,
				DataType = SolvaNia.Double,
			}
		};

		#endregion

        public Terminal XTimesYTerminal => Terminals[0];

        public override int ResourceId => 1052;
    }
	#endregion
}
