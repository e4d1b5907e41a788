/*
 * Turns a source-model periodic random noise array node into a compiler node and, during type
 * propagation, runs the recommended-connection check on seven named terminals. The public
 * constructor passes only the source node's Target to BaseAnalysisNode. CopyNodeInto uses the
 * protected constructor so that copies keep this type. The check list and its order are the same
 * as the gamma array node's.
 */
using NationalInstruments.Dfir;
using System;
using NationalInstruments.Compiler.SemanticAnalysis;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
	internal class NoiseGeneratorPeriodicRandomArrayNode : BaseAnalysisNode
	{
		/// <summary>
		/// Only viMethodCall.Target is forwarded; the rest of the source-model object is not kept.
		/// </summary>
		public NoiseGeneratorPeriodicRandomArrayNode(NationalInstruments.Analysis.SourceModel.NoiseGeneratorPeriodicRandomArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) :
			base(viMethodCall.Target, parentNode, terminalInfo)
		{}
		protected NoiseGeneratorPeriodicRandomArrayNode(Node parentNode, NoiseGeneratorPeriodicRandomArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
			base(parentNode, nodeToCopy, nodeCopyInfo)
		{}
		
		/// <summary>
		/// Returning this class rather than a base type keeps the terminal checks on every copy.
		/// </summary>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new NoiseGeneratorPeriodicRandomArrayNode(newParentNode, this, copyInfo);
		}
		
		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The node, accessor and token are only forwarded here, and the base step is awaited
			// before the checks begin.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			// Lookup is by string name, so each name must exist in the node's terminal info.
			var defaultDetectedParent = this.GetTerminalByName("L0");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			defaultDetectedParent = this.GetTerminalByName("L3");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			defaultDetectedParent = this.GetTerminalByName("T0");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			defaultDetectedParent = this.GetTerminalByName("R0");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			// B1 is part of the list for this array form.
			defaultDetectedParent = this.GetTerminalByName("B1");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			defaultDetectedParent = this.GetTerminalByName("L4");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			// R4 is the seventh and final check, and the method returns once it is done.
			defaultDetectedParent = this.GetTerminalByName("R4");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
		}
	}
}
