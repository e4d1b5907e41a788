using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
	/// <summary>
	/// Pass-through node with one input and one output. Both take the data type and terminal
	/// attributes of the enforced terminal, and the node takes the timing of that terminal's actor.
	/// </summary>
	internal class AccessPatternEnforcerNode : NodeExtension
	{
		/// <summary>
		/// Creates a <see cref="AccessPatternEnforcerNode"/> associated with <paramref name="diagram"/> that enforces
		/// the access pattern of <paramref name="terminalToEnforce"/>.
		/// </summary>
		/// <param name="diagram">The parent diagram where the node is created.</param>
		/// <param name="terminalToEnforce">The terminal whose access pattern should be enforced.</param>
		/// <returns>An instance of <see cref="AccessPatternEnforcerNode"/>.</returns>
		public static AccessPatternEnforcerNode Create(Diagram diagram, Terminal terminalToEnforce)
		{
			return new AccessPatternEnforcerNode(diagram, terminalToEnforce);
		}

		/// <summary>
		/// Gets the input terminal of this node.
		/// </summary>
		public Terminal InputTerminal => Terminals[0];

		/// <summary>
		/// Gets the output terminal of this node.
		/// </summary>
		public Terminal OutputTerminal => Terminals[1];

		private AccessPatternEnforcerNode(Diagram diagram, Terminal terminalToEnforce)
			: base(diagram)
		{
			AddSupportForLayer(DefinedLayers.PFirmware);
			// Terminal order matters: index 0 is the input and 1 is the output, as InputTerminal
			// and OutputTerminal assume.
			AllocateAllTerminals(1, 1);
			var originalActorAttributes = DspDiagramDfirUtilities.GetActorAttributes(terminalToEnforce.ParentNode);
			// The terminal's UniqueId makes the actor name distinct per enforced terminal.
			// Execution time and initiation interval are copied from the owning actor's single
			// values.
			DspDiagramDfirUtilities.InitializeActorAttributes(this, "AccessPatternEnforcerNode" + terminalToEnforce.UniqueId,
				originalActorAttributes.ExecutionTime.SingleValue, originalActorAttributes.InitiationInterval.SingleValue);
			var newActorAttributes = DspDiagramDfirUtilities.GetActorAttributes(this);
			// The node is created during compilation and has no counterpart on the source model
			// diagram.
			newActorAttributes.IsOnSourceModelDiagram = false;
			DspDiagramDfirUtilities.GetTerminalAttributes(terminalToEnforce);
			// Both terminals get the same type and cloned attributes, so input and output present
			// the same attributes as the enforced terminal.
			foreach (var terminal in Terminals)
			{
				terminal.DataType = terminalToEnforce.DataType;
				DspDiagramDfirUtilities.CloneTerminalAttributesToOtherTerminal(terminalToEnforce, terminal);
				newActorAttributes.AddTerminal(terminal);
			}
		}

		/// <summary>
		/// Implements support for copying <see cref="Node"/>'s.
		/// </summary>
		/// <param name="parentDiagram">The <see cref="Diagram"/> that the copied <see cref="Node"/> will
		/// be placed inside.</param>
		/// <param name="nodeToCopy">The <see cref="Node"/> that is being copied.</param>
		/// <param name="copyInfo">Additional information that the <see cref="Node"/> may need during copying.</param>
		protected AccessPatternEnforcerNode(Diagram parentDiagram, AccessPatternEnforcerNode nodeToCopy, NodeCopyInfo copyInfo)
			: base(parentDiagram, (NodeExtension)nodeToCopy, copyInfo)
		{
		}

		/// <summary>
		/// Handles copying the node.
		/// </summary>
		/// <param name="newParentNode">The parent node to receive the copied node.</param>
		/// <param name="copyInfo">Additional information needed during copying.</param>
		/// <returns>The new node.</returns>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new AccessPatternEnforcerNode((Diagram)newParentNode, this, copyInfo);
		}


		public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// An unwired input falls back to the target's default numeric type, with Double as the
			// fallback. The output always mirrors the input type.
			if (InputTerminal.TestRequiredTerminalConnected())
			{
				InputTerminal.PullInputType();
			}
			else
			{
				InputTerminal.DataType = typePropagationAccessor.Target.GetDefaultNumericType(InputTerminal, PFTypes.Double);
			}
			OutputTerminal.DataType = InputTerminal.DataType;
			return AsyncHelpers.CompletedTask;
		}
	}
}
