/*
 * Turns a source-model Halton sequence array node into a compiler node and, after base type
 * propagation, runs the recommended-connection check on six named terminals. The public
 * constructor forwards only the source node's Target. CopyNodeInto and the protected constructor
 * together make copies of this same type.
 */
using NationalInstruments.Dfir;
using System;
using NationalInstruments.Compiler.SemanticAnalysis;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
	internal class NoiseGeneratorHaltonArrayNode : BaseAnalysisNode
	{
		/// <summary>
		/// Only viMethodCall.Target is passed on; this class keeps nothing else from the source
		/// object.
		/// </summary>
		public NoiseGeneratorHaltonArrayNode(NationalInstruments.Analysis.SourceModel.NoiseGeneratorHaltonArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) :
			base(viMethodCall.Target, parentNode, terminalInfo)
		{}
		protected NoiseGeneratorHaltonArrayNode(Node parentNode, NoiseGeneratorHaltonArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
			base(parentNode, nodeToCopy, nodeCopyInfo)
		{}
		
		/// <summary>
		/// Returning this exact class keeps the terminal checks below on copied nodes.
		/// </summary>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new NoiseGeneratorHaltonArrayNode(newParentNode, this, copyInfo);
		}
		
		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The base propagation is awaited first, so each check sees the node after it has run.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			// The list starts at L3, because no L0 check is made for the Halton nodes, unlike the
			// gamma and periodic-random ones.
			var defaultDetectedParent = this.GetTerminalByName("L3");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			defaultDetectedParent = this.GetTerminalByName("T0");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			defaultDetectedParent = this.GetTerminalByName("R0");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			// B1 is checked for the array form, whereas the Halton DBL node skips it.
			defaultDetectedParent = this.GetTerminalByName("B1");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			defaultDetectedParent = this.GetTerminalByName("L4");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			// Lookups are by string name, so these must match the names defined in the terminal
			// info.
			defaultDetectedParent = this.GetTerminalByName("R4");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
		}
	}
}
