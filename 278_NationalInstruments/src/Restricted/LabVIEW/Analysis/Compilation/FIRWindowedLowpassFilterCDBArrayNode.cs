/*
 * Compiler node for the complex-array form of a windowed FIR lowpass call. It is built from a
 * source-model call's Target and copied through a protected constructor when the graph is copied.
 * Type propagation awaits the base pass, then checks L0 as required and nine terminals, L1 through
 * B0, as recommended. It shares its overload group string with the other FIR lowpass nodes, and
 * its sub id is its qualified type name.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Dfir.Plugin;
using Node = NationalInstruments.Dfir.Node;


namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
	internal class FIRWindowedLowpassFilterCDBArrayNode : BaseAnalysisNode, IOverloadGroup
	{
		/// <summary>
		/// Only viMethodCall.Target is passed to the base; nothing else from the call is kept.
		/// </summary>
		public FIRWindowedLowpassFilterCDBArrayNode(NationalInstruments.Analysis.SourceModel.FIRWindowedLowpassFilterCDBArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{
		}


		/// <summary>
		/// Sets no state itself; the copy holds only what the base copies from nodeToCopy.
		/// </summary>
		protected FIRWindowedLowpassFilterCDBArrayNode(Node parentNode, FIRWindowedLowpassFilterCDBArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy,nodeCopyInfo)
		{

		}

		/// <summary>
		/// Returns a new node of this class under newParentNode, built from this one.
		/// </summary>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			FIRWindowedLowpassFilterCDBArrayNode newInstance = new FIRWindowedLowpassFilterCDBArrayNode(newParentNode, this, copyInfo);
			return newInstance;
		}

		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The base pass is awaited before any terminal check runs.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

			// Only L0 is checked as required; all the terminals after it get the recommended
			// check.
			SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
			// The FIR lowpass nodes skip L2 and check T1 and T2, unlike the bandstop nodes.
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
		}

        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FIR Windowed Lowpass Filter");

        /// <summary>
        /// Yields
        /// NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FIRWindowedLowpassFilterCDBArrayNode,
        /// which keeps this overload apart from its DBL siblings in the same group.
        /// </summary>
        public string OverloadGroupSubId => typeof(FIRWindowedLowpassFilterCDBArrayNode).ToString();

        public Node OriginalNode { get; set; }

    }
}
