/*
 * Defines the match pattern diagram node. It has three inputs: a String to search, a String
 * regular expression and an Int32 offset. It has four outputs: before, match and after substrings
 * as String, plus an Int32 offset past the match. Its seven terminals come from the static table
 * in table order, and two sets of properties read them by index. Each name in the second set
 * returns the same terminal as one in the first; for example, AfterSubstringTerminal and
 * AfterStringTerminal both return index 5. Create is the only public way to build one,
 * CopyNodeInto makes copies, and AcceptVisitor hands the node to visitors.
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
    #region MatchPatternPrimitive
	public sealed class MatchPatternPrimitive : Primitive
	{
        /// <summary>
        /// The static table is declared lower in the class but is still initialised before this
        /// constructor reads it, because static field initialisers run before the field is first
        /// used.
        /// </summary>
        private MatchPatternPrimitive(Diagram diagram) : base(diagram, _terminalData)
		{
		}

		private MatchPatternPrimitive( Diagram newParentDiagram,
										MatchPatternPrimitive nodeToCopy,
										NodeCopyInfo copyInfo)
			: base( newParentDiagram, nodeToCopy, copyInfo )
		{
		}

		public static MatchPatternPrimitive Create( Diagram diagram )
		{
			return new MatchPatternPrimitive(diagram);
		}

		#region Properties
		/// <summary>
		/// Indexes 0 to 2 are the inputs and 3 to 6 the outputs, following the table; inserting or
		/// moving a table entry shifts every index after it.
		/// </summary>
		public Terminal StringInTerminal
		{
			[DebuggerStepThrough]
			get {  return Terminals [0]; }
		}

		public Terminal PatternTerminal
		{
			[DebuggerStepThrough]
			get {  return Terminals [1]; }
		}

		public Terminal OffsetInTerminal
		{
			[DebuggerStepThrough]
			get {  return Terminals [2]; }
		}

		public Terminal BeforeStringTerminal
		{
			[DebuggerStepThrough]
			get {  return Terminals [3]; }
		}

		public Terminal MatchStringTerminal
		{
			[DebuggerStepThrough]
			get {  return Terminals [4]; }
		}

		public Terminal AfterStringTerminal
		{
			[DebuggerStepThrough]
			get {  return Terminals [5]; }
		}

		public Terminal OffsetOutTerminal
		{
			[DebuggerStepThrough]
			get {  return Terminals [6]; }
		}

		#endregion

		#region Overrides

        public override void AcceptVisitor(INodeVisitor visitor)
		{
			visitor.VisitMatchPatternPrimitive(this);
		}


		protected internal override Node CopyNodeInto( Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new MatchPatternPrimitive((Diagram)newParentNode, this, copyInfo);
		}

		#endregion

		#region Private Helpers

		/// <summary>
		/// Position in this list is the terminal index that both property sets use.
		/// </summary>
		private static readonly List<TerminalData> _terminalData = new List<TerminalData>
		{
			new TerminalData
			{
				Name = "string",
				Direction = Direction.Input,
				Usage = TerminalUsage.NecessaryInput,
				DataType = SolvaNia.String,
			},
			new TerminalData
			{
				Name = "regular expression",
				Direction = Direction.Input,
				Usage = TerminalUsage.NecessaryInput,
				DataType = SolvaNia.String,
			},
			new TerminalData
			{
				Name = "offset (0)",
				Direction = Direction.Input,
				Usage = TerminalUsage.Indicator,
				DataType = SolvaNia.Int32,
			},
			new TerminalData
			{
				Name = "before substring",
				Direction = Direction.Output,
				Usage = TerminalUsage.Indicator,
				DataType = SolvaNia.String,
			},
			new TerminalData
			{
				Name = "match substring",
				Direction = Direction.Output,
				Usage = TerminalUsage.Indicator,
				DataType = SolvaNia.String,
			},
			new TerminalData
			{
				Name = "after substring",
				Direction = Direction.Output,
				Usage = TerminalUsage.Indicator,
				DataType = SolvaNia.String,
			},
			new TerminalData
			{
				Name = "offset past match",
				Direction = Direction.Output,
				Usage = TerminalUsage.Indicator,
				DataType = SolvaNia.Int32,
			},
		};

		#endregion

        /// <summary>
        /// Alias properties that follow the table names; keep their indexes in step with the table
        /// and with the properties above.
        /// </summary>
        public Terminal AfterSubstringTerminal => Terminals[5];
        public Terminal BeforeSubstringTerminal => Terminals[3];
        public Terminal MatchSubstringTerminal => Terminals[4];
        public Terminal OffsetPastMatchTerminal => Terminals[6];
        public Terminal OffsetTerminal => Terminals[2];
        public Terminal RegularExpressionTerminal => Terminals[1];
        public Terminal StringTerminal => Terminals[0];

        public override int ResourceId => 1535;
    }
	#endregion
}
