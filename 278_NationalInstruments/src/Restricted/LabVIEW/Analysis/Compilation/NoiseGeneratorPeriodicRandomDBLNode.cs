/*
 * Turns a source-model periodic random noise DBL node into a compiler node and, after base type
 * propagation, runs the recommended-connection check on seven named terminals. The public
 * constructor forwards only the source node's Target. The protected constructor exists for
 * CopyNodeInto, so that copies stay this type.
 */
using NationalInstruments.Dfir;
using System;
using NationalInstruments.Compiler.SemanticAnalysis;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
	internal class NoiseGeneratorPeriodicRandomDBLNode : BaseAnalysisNode
	{
		/// <summary>
		/// Only viMethodCall.Target is passed on; nothing else from the source object is stored
		/// here.
		/// </summary>
		public NoiseGeneratorPeriodicRandomDBLNode(NationalInstruments.Analysis.SourceModel.NoiseGeneratorPeriodicRandomDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) :
			base(viMethodCall.Target, parentNode, terminalInfo)
		{}
		protected NoiseGeneratorPeriodicRandomDBLNode(Node parentNode, NoiseGeneratorPeriodicRandomDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
			base(parentNode, nodeToCopy, nodeCopyInfo)
		{}
		
		/// <summary>
		/// Building this exact class keeps the seven-terminal check list on copied nodes.
		/// </summary>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new NoiseGeneratorPeriodicRandomDBLNode(newParentNode, this, copyInfo);
		}
		
		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The base propagation is awaited first, so every lookup runs after it completes.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			// Names are matched as strings, so they must agree with the node's terminal info.
			var defaultDetectedParent = this.GetTerminalByName("L0");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			defaultDetectedParent = this.GetTerminalByName("L3");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			defaultDetectedParent = this.GetTerminalByName("T0");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			defaultDetectedParent = this.GetTerminalByName("R0");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			// Unlike the gamma and Halton DBL nodes, this DBL node also checks B1, so its list
			// matches the periodic random array node's.
			defaultDetectedParent = this.GetTerminalByName("B1");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			defaultDetectedParent = this.GetTerminalByName("L4");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
			// The same local is reused for each terminal, and only the current one is held at each
			// step.
			defaultDetectedParent = this.GetTerminalByName("R4");
			SemanticAnalysisTools.TestRecommendedTerminalConnected(defaultDetectedParent);
		}
	}
}
