/*
 * Wraps the source model's InverseChebyshevBandpassFilterDBLNode as a compiler node in the common
 * Inverse Chebyshev Bandpass Filter overload group. The constructor passes only the source node's
 * Target to the base, and CopyNodeInto copies the node through a protected constructor. Once base
 * type propagation has been awaited, it tests L0 as a required connection and nine other terminals
 * as recommended.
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
	internal class InverseChebyshevBandpassFilterDBLNode : BaseAnalysisNode, IOverloadGroup
	{
		/// <summary>
		/// All the bandpass classes here share this same group string.
		/// </summary>
		public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Inverse Chebyshev Bandpass Filter");

		/// <summary>
		/// The full type name gives each class in the group its own sub-id.
		/// </summary>
		public string OverloadGroupSubId => typeof (InverseChebyshevBandpassFilterDBLNode).ToString();

		/// <summary>
		/// Nothing beyond viMethodCall.Target is used from the source node.
		/// </summary>
		public InverseChebyshevBandpassFilterDBLNode(NationalInstruments.Analysis.SourceModel.InverseChebyshevBandpassFilterDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
			:base(viMethodCall.Target, parentNode, terminalInfo)
        {
		}

		protected InverseChebyshevBandpassFilterDBLNode(Node parentNode, InverseChebyshevBandpassFilterDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			:base (parentNode, nodeToCopy, nodeCopyInfo)
		{
		}

		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// This override keeps the copy typed as this class, and the base copy constructor does
			// the copying.
			return new InverseChebyshevBandpassFilterDBLNode(newParentNode, this, copyInfo);
		}

		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// These checks come after the awaited base pass, so they run only once it completes.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

			// L0 is the single required terminal, and the other nine are only recommended.
			SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
		}

		public Node OriginalNode { get; set; }
	}
}
