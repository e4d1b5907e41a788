/*
 * Turns a source-model gamma noise waveform node into a compiler node whose type propagation runs
 * the recommended-connection check on nine named terminals. The public constructor passes only the
 * source node's Target to the base class. CopyNodeInto uses the protected constructor so that
 * copies keep this type and its checks. DoTypePropagationAsync awaits the base step first, then
 * checks L0, L3, T0, R0, B0, B1, L4, R4 and B2 in that order.
 */
using NationalInstruments.Dfir;
using System;
using NationalInstruments.Compiler.SemanticAnalysis;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
	internal class NoiseGeneratorGammaWaveformNode : BaseAnalysisNode
	{
		/// <summary>
		/// Only viMethodCall.Target is forwarded; the rest of the source-model object is not kept
		/// by this class.
		/// </summary>
		public NoiseGeneratorGammaWaveformNode(NationalInstruments.Analysis.SourceModel.NoiseGeneratorGammaWaveformNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) :
			base(viMethodCall.Target, parentNode, terminalInfo)
		{}
		protected NoiseGeneratorGammaWaveformNode(Node parentNode, NoiseGeneratorGammaWaveformNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
			base(parentNode, nodeToCopy, nodeCopyInfo)
		{}
		
		/// <summary>
		/// Building this exact class keeps the nine-terminal check list on every copied node.
		/// </summary>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new NoiseGeneratorGammaWaveformNode(newParentNode, this, copyInfo);
		}
		
		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The node and accessor are only forwarded, and the await ensures base propagation
			// finishes before any terminal is looked up.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			// Each lookup is by string name, so the names must match those in the node's terminal
			// info.
			var defaultDetectedParent = this.GetTerminalByName("L0");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			defaultDetectedParent = this.GetTerminalByName("L3");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			defaultDetectedParent = this.GetTerminalByName("T0");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			defaultDetectedParent = this.GetTerminalByName("R0");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			// B0 and B2 are checked only in the waveform variants, on top of the B1 check that the
			// array variant also has.
			defaultDetectedParent = this.GetTerminalByName("B0");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			defaultDetectedParent = this.GetTerminalByName("B1");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			defaultDetectedParent = this.GetTerminalByName("L4");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			defaultDetectedParent = this.GetTerminalByName("R4");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			// B2 is the last of the nine checks, and nothing follows it in this method.
			defaultDetectedParent = this.GetTerminalByName("B2");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
		}
	}
}
