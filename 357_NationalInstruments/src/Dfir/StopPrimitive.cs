using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
	/// <summary>
	/// This class corresponds to the Stop primitive.
	/// </summary>
	public sealed class StopPrimitive : Primitive
	{
		#region Private Fields
		/// <summary>
		/// A single Boolean input and no outputs. It is not RequiredInput, so the node can be left
		/// unwired.
		/// </summary>
		private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
		{
			new CommonPluginNodeTerminalInfo
			{
				// InputTerminal reads Terminals[0], so this must stay the first and only entry.
				Name = $"stop? (T)",
				Direction = Direction.Input,
				Usage = TerminalUsage.Data,
				DataType = SolvaNia.Boolean
			}
		};
		#endregion

		#region Constructor

		/// <summary>
		/// Private; Create is the only way to build a fresh node.
		/// </summary>
		private StopPrimitive(Diagram diagram)
			:  base(diagram, _terminalData)
		{
		}

		private StopPrimitive(Diagram newParentDiagram, StopPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo) { }

		#endregion

		#region Static Method

		/// <summary>
		/// Create the Stop Primitive.
		/// </summary>
		/// <param name="diagram">The diagram that will own this primitive.</param>
		/// <returns>A new Stop Primitive.</returns>
		public static StopPrimitive Create(Diagram diagram)
		{
			return new StopPrimitive(diagram);
		}

		#endregion

		#region Abstract Methods Override

		public override void AcceptVisitor(INodeVisitor visitor)
		{
			visitor.VisitStopPrimitive(this);
		}

		/// <inheritdoc />
		public override RuntimeBehaviorFlags RuntimeBehavior
		{
			// The node has no outputs, so reporting runtime side effects is what marks it as doing
			// work. Without this flag it would look like a node with no effect.
			get { return RuntimeBehaviorFlags.CausesRuntimeSideEffects; }
		}
		/// <inheritdoc />
		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The new parent must be a Diagram.
			return new StopPrimitive((Diagram)newParentNode, this, copyInfo);
		}
		#endregion

		#region Terminals
		/// <summary>
		/// Gets the Input range terminal.
		/// </summary>
		public Terminal InputTerminal => Terminals[0];

		#endregion
	}
}
