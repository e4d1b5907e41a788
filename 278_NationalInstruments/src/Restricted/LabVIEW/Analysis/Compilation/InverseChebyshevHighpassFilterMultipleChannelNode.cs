/*
 * Wraps the source model's InverseChebyshevHighpassFilterMultipleChannelNode as a compiler node in
 * the Inverse Chebyshev Highpass Filter overload group. The constructor hands the source node's
 * Target to the base, and CopyNodeInto copies the node through a protected constructor. After the
 * base type propagation is awaited, eight named terminals are tested, and neither L2 nor B0 is
 * among them.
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
	internal class InverseChebyshevHighpassFilterMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
	{
		/// <summary>
		/// All three highpass classes here use this group string.
		/// </summary>
		public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Inverse Chebyshev Highpass Filter");

		/// <summary>
		/// The full type name distinguishes this overload within the highpass group.
		/// </summary>
		public string OverloadGroupSubId => typeof (InverseChebyshevHighpassFilterMultipleChannelNode).ToString();

		/// <summary>
		/// Only viMethodCall.Target is used, and the source node is not stored.
		/// </summary>
		public InverseChebyshevHighpassFilterMultipleChannelNode(NationalInstruments.Analysis.SourceModel.InverseChebyshevHighpassFilterMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
			:base(viMethodCall.Target, parentNode, terminalInfo)
        {
		}

		protected InverseChebyshevHighpassFilterMultipleChannelNode(Node parentNode, InverseChebyshevHighpassFilterMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			:base (parentNode, nodeToCopy, nodeCopyInfo)
		{
		}

		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The copy is built through the protected constructor so it stays this concrete type.
			return new InverseChebyshevHighpassFilterMultipleChannelNode(newParentNode, this, copyInfo);
		}

		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The terminal checks follow this await, so they run only after base propagation
			// completes.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

			// Only L0 is required, and the other seven terminals are tested as recommended.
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
