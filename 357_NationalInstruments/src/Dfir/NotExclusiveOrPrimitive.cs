/*
 * Defines the node whose Boolean output is named .not. (x .xor. y)?, fed by Boolean inputs x and
 * y. Its terminal array lists the output, then y, then x. That gives indexes 0, 1 and 2, which
 * OutputTerminal, YTerminal and XTerminal read. Create makes a new node, CopyNodeInto makes a copy
 * under another diagram, and AcceptVisitor calls VisitNotExclusiveOrPrimitive.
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
    #region NotExclusiveOrPrimitive
	public sealed class NotExclusiveOrPrimitive : Primitive
	{
        private NotExclusiveOrPrimitive(Diagram diagram) : base(diagram, _terminalData)
		{
		}

		/// <summary>
		/// Only the base constructor runs; there are no fields here to copy.
		/// </summary>
		private NotExclusiveOrPrimitive( Diagram newParentDiagram,
										NotExclusiveOrPrimitive nodeToCopy,
										NodeCopyInfo copyInfo)
			: base( newParentDiagram, nodeToCopy, copyInfo )
		{
		}

		public static NotExclusiveOrPrimitive Create( Diagram diagram )
		{
			return new NotExclusiveOrPrimitive(diagram);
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

        /// <summary>
        /// Double dispatch: this override selects the visitor method for this node type.
        /// </summary>
        public override void AcceptVisitor(INodeVisitor visitor)
		{
			visitor.VisitNotExclusiveOrPrimitive(this);
		}


		/// <summary>
		/// The parent must be a Diagram or the cast throws InvalidCastException.
		/// </summary>
		protected internal override Node CopyNodeInto( Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new NotExclusiveOrPrimitive((Diagram)newParentNode, this, copyInfo);
		}

		#endregion

		#region Private Helpers

		/// <summary>
		/// Keep this order in step with the index-based properties above.
		/// </summary>
		private static readonly TerminalData[] _terminalData = new TerminalData[]
		{
			new TerminalData
			{
				Name = @".not. (x .xor. y)?",
				Direction = Direction.Output,
				Usage = TerminalUsage.Indicator,
				DataType = SolvaNia.Boolean,
			},
			new TerminalData
			{
				Name = @"y",
				Direction = Direction.Input,
				Usage = TerminalUsage.NecessaryInput,
				DataType = SolvaNia.Boolean,
			},
			new TerminalData
			{
				Name = @"x",
				Direction = Direction.Input,
				Usage = TerminalUsage.NecessaryInput,
				DataType = SolvaNia.Boolean,
			},
		};

		#endregion

        public override int ResourceId => 1073;
    }
	#endregion
}
