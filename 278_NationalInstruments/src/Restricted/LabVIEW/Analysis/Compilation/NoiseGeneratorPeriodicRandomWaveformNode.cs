/*
 * Turns a source-model periodic random noise waveform node into a compiler node whose type
 * propagation runs the recommended-connection check on nine named terminals. The public
 * constructor hands only the source node's Target to the base class. CopyNodeInto relies on the
 * protected constructor so that copies keep this type. DoTypePropagationAsync awaits the base
 * step, then checks L0, L3, T0, R0, B0, B1, L4, R4 and B2 in order, the same list as the gamma
 * waveform node.
 */
using NationalInstruments.Dfir;
using System;
using NationalInstruments.Compiler.SemanticAnalysis;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
	internal class NoiseGeneratorPeriodicRandomWaveformNode : BaseAnalysisNode
	{
		/// <summary>
		/// Only viMethodCall.Target is forwarded; this class keeps nothing else from the
		/// source-model object.
		/// </summary>
		public NoiseGeneratorPeriodicRandomWaveformNode(NationalInstruments.Analysis.SourceModel.NoiseGeneratorPeriodicRandomWaveformNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) :
			base(viMethodCall.Target, parentNode, terminalInfo)
		{}
		protected NoiseGeneratorPeriodicRandomWaveformNode(Node parentNode, NoiseGeneratorPeriodicRandomWaveformNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
			base(parentNode, nodeToCopy, nodeCopyInfo)
		{}
		
		/// <summary>
		/// Returning this exact class keeps the nine checks on every copy of the node.
		/// </summary>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new NoiseGeneratorPeriodicRandomWaveformNode(newParentNode, this, copyInfo);
		}
		
		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The node and accessor are only passed through, and the await means base propagation
			// finishes before any terminal is looked up.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			// Each terminal is found by its string name, which must match a name in the terminal
			// info.
			var defaultDetectedParent = this.GetTerminalByName("L0");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			defaultDetectedParent = this.GetTerminalByName("L3");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			defaultDetectedParent = this.GetTerminalByName("T0");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			defaultDetectedParent = this.GetTerminalByName("R0");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			// B0 and B2 appear only in the waveform variants, alongside the B1 check.
			defaultDetectedParent = this.GetTerminalByName("B0");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			defaultDetectedParent = this.GetTerminalByName("B1");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			defaultDetectedParent = this.GetTerminalByName("L4");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			defaultDetectedParent = this.GetTerminalByName("R4");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			// B2 is the ninth and last check, after which the method completes.
			defaultDetectedParent = this.GetTerminalByName("B2");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
		}
	}
}
