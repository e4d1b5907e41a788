/*
 * Turns a source-model Halton sequence DBL node into a compiler node and, after base type
 * propagation, runs the recommended-connection check on five named terminals. The public
 * constructor forwards only the source node's Target. The protected constructor backs CopyNodeInto
 * so that copies stay this type.
 */
using NationalInstruments.Dfir;
using System;
using NationalInstruments.Compiler.SemanticAnalysis;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
	internal class NoiseGeneratorHaltonDBLNode : BaseAnalysisNode
	{
		/// <summary>
		/// Only viMethodCall.Target reaches the base class, and nothing else from the source object
		/// is stored.
		/// </summary>
		public NoiseGeneratorHaltonDBLNode(NationalInstruments.Analysis.SourceModel.NoiseGeneratorHaltonDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) :
			base(viMethodCall.Target, parentNode, terminalInfo)
		{}
		protected NoiseGeneratorHaltonDBLNode(Node parentNode, NoiseGeneratorHaltonDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
			base(parentNode, nodeToCopy, nodeCopyInfo)
		{}
		
		/// <summary>
		/// A copy of this exact class keeps its override of DoTypePropagationAsync.
		/// </summary>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new NoiseGeneratorHaltonDBLNode(newParentNode, this, copyInfo);
		}
		
		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The await ensures base propagation completes before any terminal lookup.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			// Neither L0 nor any B-prefixed terminal is checked, so this is the shortest list,
			// with five names.
			var defaultDetectedParent = this.GetTerminalByName("L3");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			defaultDetectedParent = this.GetTerminalByName("T0");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			defaultDetectedParent = this.GetTerminalByName("R0");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			defaultDetectedParent = this.GetTerminalByName("L4");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			// Names are matched as strings and must agree with the node's terminal info.
			defaultDetectedParent = this.GetTerminalByName("R4");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
		}
	}
}
