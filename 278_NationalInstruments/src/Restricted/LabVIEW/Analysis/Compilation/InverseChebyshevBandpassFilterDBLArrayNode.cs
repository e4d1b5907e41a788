/*
 * Wraps the source model's InverseChebyshevBandpassFilterDBLArrayNode as a compiler node in the
 * Inverse Chebyshev Bandpass Filter overload group, which it shares with the other bandpass
 * classes here. The base receives the source node's Target, and CopyNodeInto duplicates the node
 * through a protected copy constructor. Type propagation runs the base pass to completion and then
 * checks the connection of ten named terminals.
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
	internal class InverseChebyshevBandpassFilterDBLArrayNode : BaseAnalysisNode, IOverloadGroup
	{
		/// <summary>
		/// This group string is identical across the four bandpass classes, and the sub-id below
		/// tells them apart.
		/// </summary>
		public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Inverse Chebyshev Bandpass Filter");

		public string OverloadGroupSubId => typeof (InverseChebyshevBandpassFilterDBLArrayNode).ToString();

		/// <summary>
		/// The source node itself is not stored here, and only its Target is handed to the base.
		/// </summary>
		public InverseChebyshevBandpassFilterDBLArrayNode(NationalInstruments.Analysis.SourceModel.InverseChebyshevBandpassFilterDBLArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
			:base(viMethodCall.Target, parentNode, terminalInfo)
        {
		}

		protected InverseChebyshevBandpassFilterDBLArrayNode(Node parentNode, InverseChebyshevBandpassFilterDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			:base (parentNode, nodeToCopy, nodeCopyInfo)
		{
		}

		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The copy is built through the protected constructor so it keeps the concrete type of
			// this class.
			return new InverseChebyshevBandpassFilterDBLArrayNode(newParentNode, this, copyInfo);
		}

		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The base pass is awaited first, so the connection tests never run before base
			// propagation is done.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

			// Only L0 is sent to the required-connection test, and the remaining nine terminals
			// get the recommended test.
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
