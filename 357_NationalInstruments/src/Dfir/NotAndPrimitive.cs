/*
 * Defines the node with two Boolean inputs, x and y, and one Boolean output named .not. (x .and.
 * y)?. The terminal array lists output, y, x, so OutputTerminal is index 0, YTerminal 1 and
 * XTerminal 2. Reordering the array would move these indexes. Nodes are built by Create or copied
 * by CopyNodeInto, and reach visitors through AcceptVisitor.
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
    #region NotAndPrimitive
	public sealed class NotAndPrimitive : Primitive
	{
        private NotAndPrimitive(Diagram diagram) : base(diagram, _terminalData)
		{
		}

		/// <summary>
		/// Nothing beyond the base call, since the node holds no fields.
		/// </summary>
		private NotAndPrimitive( Diagram newParentDiagram,
										NotAndPrimitive nodeToCopy,
										NodeCopyInfo copyInfo)
			: base( newParentDiagram, nodeToCopy, copyInfo )
		{
		}

		public static NotAndPrimitive Create( Diagram diagram )
		{
			return new NotAndPrimitive(diagram);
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
			visitor.VisitNotAndPrimitive(this);
		}


		/// <summary>
		/// The cast to Diagram throws for any other kind of parent node.
		/// </summary>
		protected internal override Node CopyNodeInto( Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new NotAndPrimitive((Diagram)newParentNode, this, copyInfo);
		}

		#endregion

		#region Private Helpers

		/// <summary>
		/// y comes before x in this array, so x has the higher index, 2.
		/// </summary>
		private static readonly TerminalData[] _terminalData = new TerminalData[]
		{
			new TerminalData
			{
				Name = @".not. (x .and. y)?",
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

        public override int ResourceId => 1071;
    }
	#endregion
}
