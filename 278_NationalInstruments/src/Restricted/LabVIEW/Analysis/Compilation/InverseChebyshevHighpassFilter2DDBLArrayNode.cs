/*
 * Wraps the source model's InverseChebyshevHighpassFilter2DDBLArrayNode as a compiler node in the
 * Inverse Chebyshev Highpass Filter overload group, which it shares with the two channel classes
 * here. The base receives the source node's Target, and CopyNodeInto copies the node through a
 * protected constructor. After the base pass is awaited, nine terminals are tested by name, and
 * unlike the bandpass classes, L2 is not among them.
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
	internal class InverseChebyshevHighpassFilter2DDBLArrayNode : BaseAnalysisNode, IOverloadGroup
	{
		/// <summary>
		/// This group string is shared by the three highpass classes here and differs from the
		/// bandpass group.
		/// </summary>
		public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Inverse Chebyshev Highpass Filter");

		/// <summary>
		/// The full type name separates this overload from the other highpass classes.
		/// </summary>
		public string OverloadGroupSubId => typeof (InverseChebyshevHighpassFilter2DDBLArrayNode).ToString();

		/// <summary>
		/// Only the Target of the source node reaches the base.
		/// </summary>
		public InverseChebyshevHighpassFilter2DDBLArrayNode(NationalInstruments.Analysis.SourceModel.InverseChebyshevHighpassFilter2DDBLArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
			:base(viMethodCall.Target, parentNode, terminalInfo)
        {
		}

		protected InverseChebyshevHighpassFilter2DDBLArrayNode(Node parentNode, InverseChebyshevHighpassFilter2DDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			:base (parentNode, nodeToCopy, nodeCopyInfo)
		{
		}

		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The copy is made through the protected constructor so it keeps this concrete type.
			return new InverseChebyshevHighpassFilter2DDBLArrayNode(newParentNode, this, copyInfo);
		}

		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The base pass is awaited so that the checks below run only after it is done.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

			// L0 is tested as required, and the following eight terminals are tested as
			// recommended.
			SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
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
