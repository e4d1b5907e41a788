/*
 * A unary node whose first input is marked as a parameter terminal. It copies the input type to
 * its output and flags invalid parameter connections as a wire-breaking error.
 * DecomposeParameterTerminal marks the node's actor attributes as parameterized. When it is asked
 * to remove constants, the input ultimately comes from a Constant, and the output is wired, it
 * feeds that constant (or a copy of it) straight to the output's sinks and removes this node.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.UserMessages;
using NationalInstruments.SourceModel;
using Diagram = NationalInstruments.Dfir.Diagram;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
	public class ParameterToDataNode : UnopNode, IParameterizedNodeDecomposer
	{
		public static ParameterToDataNode Create(Diagram diagram)
		{
			return new ParameterToDataNode(diagram);
		}

		/// <inheritdoc />
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new ParameterToDataNode((Diagram)newParentNode, this, copyInfo);
		}

		private ParameterToDataNode(Diagram diagram)
			: base(diagram)
		{
			DspDiagramDfirUtilities.SetIsParameterTerminal(InputTerminals.First(), true);
		}

		private ParameterToDataNode(Diagram newParentDiagram, ParameterToDataNode nodeToCopy, NodeCopyInfo copyInfo)
			: base(newParentDiagram, nodeToCopy, copyInfo)
		{
		}

		public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// An unwired input is given Int32 before the type is pulled, so the unconnected case
			// still has a concrete type to pass on.
			if (!InTerm.IsConnected)
			{
                InTerm.DataType = PFTypes.Int32;
			}

			InTerm.TestRequiredTerminalConnected();
			InTerm.PullInputType();

			OutTerm.DataType = InTerm.DataType;

			if (BehavioralSimulationUtilities.IsInvalidParameterTerminalConnection(InTerm))
			{
				InTerm.SetDfirMessage(new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking, DspDiagramErrorMessage.InvalidParameterTerminalConnection));
			}

			return AsyncHelpers.CompletedTask;
		}

		public void DecomposeParameterTerminal(bool removeConstants)
		{
			var inputTerm = InputTerminals.First();
			var outputTerm = OutputTerminals.First();

			// Indicate the actor as being parameterized in the attributes since the later phases will not know.
			DspDiagramDfirUtilities.GetActorAttributes(this).IsParameterized = true;

			var constant = inputTerm.GetUltimateSourceTerminal().ParentNode as Constant;

			// No rewiring happens when constants are kept, when the source is not a Constant, or
			// when the output has no sinks. The parameterized flag set above still applies in
			// these cases.
			if (!removeConstants || constant == null || !outputTerm.IsConnected)
			{
				return;
			}

			var sinkTerminals = constant.OutputTerminal.GetImmediateSinkTerminals();
			var outputSinkTerminals = outputTerm.GetImmediateSinkTerminals().ToList();
			var sourceModelIds = outputTerm.GetWireIfConnected().SourceModelIds;
			var sourceDiagram = ParentDiagram;

			// If this node's input is the constant's only sink, the constant itself is reused.
			// Otherwise a copy is made, so the constant's other sinks keep the original.
			if (sinkTerminals.Count() == 1)
			{
				foreach (var outputSinkTerminal in outputSinkTerminals)
				{
					constant.OutputTerminal.WireTogether(outputSinkTerminal, sourceModelIds);
				}
			}
			else
			{
				var newConstant = sourceDiagram.CopyNode(constant).GetMappingFor(constant) as Constant;

				// The copy's source model ids are cleared, and its new wires take the ids of this
				// node's output wire instead.
				newConstant.OutputTerminal.SetSourceModelIds(default(SourceModelIdCollection));

				foreach (var outputSinkTerminal in outputSinkTerminals)
				{
					newConstant.OutputTerminal.WireTogether(outputSinkTerminal, sourceModelIds);
				}
			}

			// This node is removed and unwired last, leaving its former sinks fed directly by the
			// constant.
			RemoveFromGraphWithUnwire();
		}
	}
}
