/*
 * Wraps the source model's InverseChebyshevHighpassFilterSingleChannelNode as a compiler node in
 * the Inverse Chebyshev Highpass Filter overload group. Its constructor gives the base the source
 * node's Target, and CopyNodeInto copies the node through a protected constructor. Type
 * propagation awaits the base pass and then tests the same eight terminals as the multiple-channel
 * class.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
	internal class InverseChebyshevHighpassFilterSingleChannelNode : BaseAnalysisNode, IOverloadGroup
	{
		/// <summary>
		/// This string is shared with the other highpass classes here.
		/// </summary>
		public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Inverse Chebyshev Highpass Filter");

		/// <summary>
		/// The full type name separates this overload from its highpass siblings.
		/// </summary>
		public string OverloadGroupSubId => typeof (InverseChebyshevHighpassFilterSingleChannelNode).ToString();

		/// <summary>
		/// Only viMethodCall.Target is passed to the base.
		/// </summary>
		public InverseChebyshevHighpassFilterSingleChannelNode(NationalInstruments.Analysis.SourceModel.InverseChebyshevHighpassFilterSingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
			:base(viMethodCall.Target, parentNode, terminalInfo)
        {
		}

		protected InverseChebyshevHighpassFilterSingleChannelNode(Node parentNode, InverseChebyshevHighpassFilterSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			:base (parentNode, nodeToCopy, nodeCopyInfo)
		{
		}

		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The copy is built through the protected constructor so that it keeps this type.
			return new InverseChebyshevHighpassFilterSingleChannelNode(newParentNode, this, copyInfo);
		}

		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The checks below run only after this awaited base pass has finished.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

			// L0 alone is required, and the seven terminals after it are recommended.
			SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
		}

		public Node OriginalNode { get; set; }
	}
}
