/*
 * Defines the node with one Boolean input x and one Boolean output named .not. x?. As in the
 * multiply and negate nodes, the creating constructor calls ClearTerminalTypes after the base
 * constructor, while the copy constructor does not. Two pairs of properties cover the same
 * indexes: OutputTerminal and IsNotXTerminal read index 0, and InputTerminal and XTerminal read
 * index 1.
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
    #region NotPrimitive
	public sealed class NotPrimitive : Primitive
	{
        private NotPrimitive(Diagram diagram) : base(diagram, _terminalData)
		{
			ClearTerminalTypes();
		}

		private NotPrimitive( Diagram newParentDiagram,
										NotPrimitive nodeToCopy,
										NodeCopyInfo copyInfo)
			: base( newParentDiagram, nodeToCopy, copyInfo )
		{
		}

		/// <summary>
		/// The only public way to make a new node, since both constructors are private.
		/// </summary>
		public static NotPrimitive Create( Diagram diagram )
		{
			return new NotPrimitive(diagram);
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
			visitor.VisitNotPrimitive(this);
		}


		/// <summary>
		/// Throws InvalidCastException if newParentNode is not a Diagram.
		/// </summary>
		protected internal override Node CopyNodeInto( Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new NotPrimitive((Diagram)newParentNode, this, copyInfo);
		}

		#endregion

		#region Private Helpers

		/// <summary>
		/// Output first, input second; the index-based properties rely on this order.
		/// </summary>
		private static readonly TerminalData[] _terminalData = new TerminalData[]
		{
			new TerminalData
			{
				Name = @".not. x?",
				Direction = Direction.Output,
				Usage = TerminalUsage.Indicator,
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

        public Terminal IsNotXTerminal => Terminals[0];
        public Terminal XTerminal => Terminals[1];

        public override int ResourceId => 1064;
    }
	#endregion
}
