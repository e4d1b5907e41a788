/*
 * Defines a diagram node with no inputs and a single Boolean output telling whether this is the
 * first call. Instances come only from Create or, when a diagram is copied, from CopyNodeInto.
 * Both pass the static one-entry _terminalData to the Primitive base.
 */
using System;
using NationalInstruments;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;

namespace NationalInstruments.Dfir
{
	public sealed class IsFirstCallPrimitive : Primitive
	{
		private IsFirstCallPrimitive(Diagram diagram)
			: base(diagram, _terminalData)
		{
		}

		private IsFirstCallPrimitive(Diagram newParentDiagram, IsFirstCallPrimitive nodeToCopy, NodeCopyInfo copyInfo)
			: base(newParentDiagram, nodeToCopy, copyInfo)
		{
		}

		public static IsFirstCallPrimitive Create(Diagram diagram)
		{
			return new IsFirstCallPrimitive(diagram);
		}

		public override void AcceptVisitor(INodeVisitor visitor) => visitor.VisitIsFirstCallPrimitive(this);

		/// <summary>
		/// Combines two flags with bitwise OR, so the node is marked as both depending on runtime
		/// state and changing it.
		/// </summary>
		public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.CausesRuntimeSideEffects | RuntimeBehaviorFlags.ReliesOnRuntimeState;

		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new IsFirstCallPrimitive((Diagram)newParentNode, this, copyInfo);
		}
		
		/// <summary>
		/// Terminals[0] is the only terminal, matching the single _terminalData entry.
		/// </summary>
		public Terminal OutputTerminal => Terminals[0];

		private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
		{
			new CommonPluginNodeTerminalInfo()
			{
				Name = "First Call?: T/F",
				Direction = Direction.Output,
				Usage = TerminalUsage.Constant,
				DataType = NationalInstruments.DataTypes.SolvaNia.Boolean
			}
		};
	}
}
