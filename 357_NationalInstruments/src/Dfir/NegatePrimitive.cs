/*
 * Defines the negate node, with one input x and one output -x, both declared as Double in the
 * terminal table. The creating constructor calls ClearTerminalTypes after the base constructor,
 * and copies skip that call. The node belongs to the overload group named by NegateOverloadGroup,
 * and its sub id is its type name. Two pairs of properties read the same two indexes:
 * OutputTerminal and MinusXTerminal read index 0, and InputTerminal and XTerminal read index 1.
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
    #region NegatePrimitive
	public sealed class NegatePrimitive : Primitive, IOverloadGroup
	{
		public const string NegateOverloadGroup = "NI:Negate";

        private NegatePrimitive(Diagram diagram) : base(diagram, _terminalData)
		{
			ClearTerminalTypes();
		}

		private NegatePrimitive( Diagram newParentDiagram,
										NegatePrimitive nodeToCopy,
										NodeCopyInfo copyInfo)
			: base( newParentDiagram, nodeToCopy, copyInfo )
		{
		}


		public static NegatePrimitive Create( Diagram diagram )
		{
			return new NegatePrimitive(diagram);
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
			visitor.VisitNegatePrimitive(this);
		}


		/// <summary>
		/// The cast throws if the new parent is not a Diagram.
		/// </summary>
		protected internal override Node CopyNodeInto( Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new NegatePrimitive((Diagram)newParentNode, this, copyInfo);
		}

		#endregion

		#region Private Helpers

		/// <summary>
		/// SideIndex puts -x in right slot 0 and x in left slot 0; array order gives the output
		/// index 0 and the input index 1.
		/// </summary>
		private static readonly TerminalData[] _terminalData = new TerminalData[]
		{
			new TerminalData
			{
				Name = @"-x",
				Direction = Direction.Output,
				Usage = TerminalUsage.Indicator,
				DataType = SolvaNia.Double,
				SideIndex = new SideIndex(TerminalSide.Right, 0),
			},
			new TerminalData
			{
				Name = @"x",
				Direction = Direction.Input,
				Usage = TerminalUsage.NecessaryInput,
				DataType = SolvaNia.Double,
				SideIndex = new SideIndex(TerminalSide.Left, 0),
			},
		};

		#endregion

        #region IOverloadGroup Members

        public string OverloadGroup
        {
            get { return NegateOverloadGroup; }
        }

        /// <summary>
        /// A function that has the same OverloadGroupSubId would have identical terminal list.
        /// </summary>
        /// <value>The overload group sub id.</value>
        public string OverloadGroupSubId
        {
            // Evaluates to NationalInstruments.Dfir.NegatePrimitive.
            get { return typeof(NegatePrimitive).ToString(); }
        }

        //If this node is a proxy ExecutionPrimitive, the original function
        public Node OriginalNode { get; set; }

        #endregion

        public override int ResourceId => 1069;

        public Terminal MinusXTerminal => Terminals[0];
        public Terminal XTerminal => Terminals[1];
    }
	#endregion
}
