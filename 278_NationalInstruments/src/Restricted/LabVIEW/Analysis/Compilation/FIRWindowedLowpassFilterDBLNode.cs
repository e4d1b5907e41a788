/*
 * Compiler node for the scalar DBL form of the windowed FIR lowpass call. Its construction and
 * copying follow the other nodes in this document. Type propagation awaits the base pass, then
 * runs the same terminal checks as the array forms. The node shares the FIR lowpass overload group
 * string and takes its qualified type name as the sub id.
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
	internal class FIRWindowedLowpassFilterDBLNode : BaseAnalysisNode, IOverloadGroup
	{
		/// <summary>
		/// Only the Target of viMethodCall is handed to the base; nothing else from the call is
		/// kept.
		/// </summary>
		public FIRWindowedLowpassFilterDBLNode(NationalInstruments.Analysis.SourceModel.FIRWindowedLowpassFilterDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{
		}


		/// <summary>
		/// Adds no state; the copy holds only what the base copies from nodeToCopy.
		/// </summary>
		protected FIRWindowedLowpassFilterDBLNode(Node parentNode, FIRWindowedLowpassFilterDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy,nodeCopyInfo)
		{

		}

		/// <summary>
		/// Builds the copy under newParentNode from this node through the protected constructor.
		/// </summary>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			FIRWindowedLowpassFilterDBLNode newInstance = new FIRWindowedLowpassFilterDBLNode(newParentNode, this, copyInfo);
			return newInstance;
		}

		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The base pass has to finish before the terminal checks run.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

			// L0 gets the required check, and each later terminal gets only the recommended check.
			SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
			// L2 is skipped here, as in both FIR lowpass array nodes.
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
        /// Produces
        /// NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FIRWindowedLowpassFilterDBLNode,
        /// which separates the scalar overload from the array overloads in the shared group.
        /// </summary>
        public string OverloadGroupSubId => typeof(FIRWindowedLowpassFilterDBLNode).ToString();

        public Node OriginalNode { get; set; }

    }
}
