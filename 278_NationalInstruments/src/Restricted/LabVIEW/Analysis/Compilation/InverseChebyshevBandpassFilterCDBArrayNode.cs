/*
 * Wraps the source model's InverseChebyshevBandpassFilterCDBArrayNode as a compiler node in the
 * Inverse Chebyshev Bandpass Filter overload group, next to the other three bandpass classes here.
 * Construction passes the source node's Target to the base, and a protected copy constructor
 * serves CopyNodeInto. Type propagation awaits the base pass and then runs connection tests on ten
 * terminals, looked up by name.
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
	internal class InverseChebyshevBandpassFilterCDBArrayNode : BaseAnalysisNode, IOverloadGroup
	{
		/// <summary>
		/// All four bandpass classes use this same group string, so OverloadGroupSubId is the only
		/// thing that tells them apart.
		/// </summary>
		public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Inverse Chebyshev Bandpass Filter");

		public string OverloadGroupSubId => typeof (InverseChebyshevBandpassFilterCDBArrayNode).ToString();

		/// <summary>
		/// Only viMethodCall.Target reaches the base, and this class does not keep the source node.
		/// </summary>
		public InverseChebyshevBandpassFilterCDBArrayNode(NationalInstruments.Analysis.SourceModel.InverseChebyshevBandpassFilterCDBArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
			:base(viMethodCall.Target, parentNode, terminalInfo)
        {
		}

		protected InverseChebyshevBandpassFilterCDBArrayNode(Node parentNode, InverseChebyshevBandpassFilterCDBArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			:base (parentNode, nodeToCopy, nodeCopyInfo)
		{
		}

		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The copy is built through the protected constructor so that it keeps this concrete
			// type.
			return new InverseChebyshevBandpassFilterCDBArrayNode(newParentNode, this, copyInfo);
		}

		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// This is awaited first, so the terminal tests below run only after base propagation
			// has finished.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

			// L0 alone goes to the required test, and the nine terminals after it go to the
			// recommended test.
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
