/*
 * Defines the node with Boolean inputs x and y and a Boolean output named .not. (x .or. y)?.
 * Terminals come from the static array in order: output at index 0, y at 1 and x at 2, the indexes
 * the three properties read. New nodes come from Create, copies from CopyNodeInto, and visitors
 * reach the node through AcceptVisitor.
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
    #region NotOrPrimitive
	public sealed class NotOrPrimitive : Primitive
	{
        /// <summary>
        /// Passes the static table to the base; as a static field initialiser, the table is set
        /// before this first use.
        /// </summary>
        private NotOrPrimitive(Diagram diagram) : base(diagram, _terminalData)
		{
		}

		private NotOrPrimitive( Diagram newParentDiagram,
										NotOrPrimitive nodeToCopy,
										NodeCopyInfo copyInfo)
			: base( newParentDiagram, nodeToCopy, copyInfo )
		{
		}

		public static NotOrPrimitive Create( Diagram diagram )
		{
			return new NotOrPrimitive(diagram);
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
			visitor.VisitNotOrPrimitive(this);
		}


		/// <summary>
		/// A parent that is not a Diagram makes this cast throw.
		/// </summary>
		protected internal override Node CopyNodeInto( Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new NotOrPrimitive((Diagram)newParentNode, this, copyInfo);
		}

		#endregion

		#region Private Helpers

		/// <summary>
		/// Moving an entry shifts its index and breaks the matching property.
		/// </summary>
		private static readonly TerminalData[] _terminalData = new TerminalData[]
		{
			new TerminalData
			{
				Name = @".not. (x .or. y)?",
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

        public override int ResourceId => 1072;
    }
	#endregion
}
