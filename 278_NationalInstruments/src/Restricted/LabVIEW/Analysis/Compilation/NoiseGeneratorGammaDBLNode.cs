/*
 * Turns a source-model gamma noise DBL node into a compiler node and, after base type propagation,
 * runs the recommended-connection check on six named terminals. The public constructor forwards
 * only the source node's Target. The protected constructor exists for CopyNodeInto, so that copies
 * stay this type.
 */
using NationalInstruments.Dfir;
using System;
using NationalInstruments.Compiler.SemanticAnalysis;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
	internal class NoiseGeneratorGammaDBLNode : BaseAnalysisNode
	{
		/// <summary>
		/// Only viMethodCall.Target is passed on; nothing else from the source-model object is
		/// kept.
		/// </summary>
		public NoiseGeneratorGammaDBLNode(NationalInstruments.Analysis.SourceModel.NoiseGeneratorGammaDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) :
			base(viMethodCall.Target, parentNode, terminalInfo)
		{}
		protected NoiseGeneratorGammaDBLNode(Node parentNode, NoiseGeneratorGammaDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
			base(parentNode, nodeToCopy, nodeCopyInfo)
		{}
		
		/// <summary>
		/// A copy of this exact class is needed, or the copy would lose the override of
		/// DoTypePropagationAsync.
		/// </summary>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new NoiseGeneratorGammaDBLNode(newParentNode, this, copyInfo);
		}
		
		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The base propagation is awaited first, so every lookup below runs after it has
			// completed.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			// Names are matched as strings, so renaming a terminal in the terminal info means
			// changing it here too.
			var defaultDetectedParent = this.GetTerminalByName("L0");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			defaultDetectedParent = this.GetTerminalByName("L3");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			defaultDetectedParent = this.GetTerminalByName("T0");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			defaultDetectedParent = this.GetTerminalByName("R0");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			// Unlike the array and waveform gamma variants, no B-prefixed terminal is checked,
			// which leaves six checks in all.
			defaultDetectedParent = this.GetTerminalByName("L4");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			defaultDetectedParent = this.GetTerminalByName("R4");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
		}
	}
}
