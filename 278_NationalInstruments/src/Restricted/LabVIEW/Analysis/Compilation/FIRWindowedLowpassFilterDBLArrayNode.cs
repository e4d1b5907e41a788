/*
 * Compiler node for the DBL-array form of the windowed FIR lowpass call, with the same terminal
 * checks as the complex-array node. It is created from a source-model call's Target and copied
 * into new parents through CopyNodeInto. After the base type propagation finishes, L0 goes through
 * the required check and nine other terminals through the recommended check. It joins the FIR
 * lowpass overload group, where its qualified type name serves as its sub id.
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
	internal class FIRWindowedLowpassFilterDBLArrayNode : BaseAnalysisNode, IOverloadGroup
	{
		/// <summary>
		/// Forwards viMethodCall.Target, the parent and the terminal info to the base; nothing else
		/// is stored.
		/// </summary>
		public FIRWindowedLowpassFilterDBLArrayNode(NationalInstruments.Analysis.SourceModel.FIRWindowedLowpassFilterDBLArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{
		}


		/// <summary>
		/// Reached only through CopyNodeInto; it passes everything to the base.
		/// </summary>
		protected FIRWindowedLowpassFilterDBLArrayNode(Node parentNode, FIRWindowedLowpassFilterDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy,nodeCopyInfo)
		{

		}

		/// <summary>
		/// This node is passed as nodeToCopy, so the new node keeps the concrete class.
		/// </summary>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			FIRWindowedLowpassFilterDBLArrayNode newInstance = new FIRWindowedLowpassFilterDBLArrayNode(newParentNode, this, copyInfo);
			return newInstance;
		}

		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// Terminal checks wait for the base propagation to finish.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

			// L0 is the only required terminal; the rest are checked as recommended.
			SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
			// There is no L2 check here; the list moves from L1 to L3.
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
        /// Returns the namespace-qualified name, ending in FIRWindowedLowpassFilterDBLArrayNode,
        /// which is unique within the FIR lowpass group.
        /// </summary>
        public string OverloadGroupSubId => typeof(FIRWindowedLowpassFilterDBLArrayNode).ToString();

        public Node OriginalNode { get; set; }

    }
}
