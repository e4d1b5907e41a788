/*
 * Turns a source-model gamma noise array node into a compiler node and, during type propagation,
 * runs the recommended-connection check on a fixed list of seven terminals. The public constructor
 * passes only the source node's Target to BaseAnalysisNode. The protected constructor and
 * CopyNodeInto together make copies that keep this concrete type. DoTypePropagationAsync awaits
 * the base propagation before any terminal is looked up.
 */
using NationalInstruments.Dfir;
using System;
using NationalInstruments.Compiler.SemanticAnalysis;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
	internal class NoiseGeneratorGammaArrayNode : BaseAnalysisNode
	{
		/// <summary>
		/// Only viMethodCall.Target reaches the base class; this class stores nothing else from the
		/// source-model object.
		/// </summary>
		public NoiseGeneratorGammaArrayNode(NationalInstruments.Analysis.SourceModel.NoiseGeneratorGammaArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) :
			base(viMethodCall.Target, parentNode, terminalInfo)
		{}
		protected NoiseGeneratorGammaArrayNode(Node parentNode, NoiseGeneratorGammaArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
			base(parentNode, nodeToCopy, nodeCopyInfo)
		{}
		
		/// <summary>
		/// Returning this class rather than a base type keeps the terminal checks below on every
		/// copy of the node.
		/// </summary>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new NoiseGeneratorGammaArrayNode(newParentNode, this, copyInfo);
		}
		
		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The node, accessor and token are only forwarded here, and the await ensures base
			// propagation has finished before the checks start.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			// Terminals are found by string name, so each name must match one the node's terminal
			// info defines.
			var defaultDetectedParent = this.GetTerminalByName("L0");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			defaultDetectedParent = this.GetTerminalByName("L3");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			defaultDetectedParent = this.GetTerminalByName("T0");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			defaultDetectedParent = this.GetTerminalByName("R0");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			// B1 is checked here but not in the DBL variant of this generator.
			defaultDetectedParent = this.GetTerminalByName("B1");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			defaultDetectedParent = this.GetTerminalByName("L4");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			// The same local is reassigned for each name, so only the terminal of the current step
			// is held.
			defaultDetectedParent = this.GetTerminalByName("R4");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
		}
	}
}
