/*
 * Wraps the source model's InverseChebyshevBandpassFilterCDBNode as a compiler node in the shared
 * Inverse Chebyshev Bandpass Filter overload group. Its constructor gives the base only the source
 * node's Target, and copies are made through a protected constructor that CopyNodeInto calls.
 * After the base type propagation completes, it tests ten terminals by name: one as required and
 * the rest as recommended.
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
	internal class InverseChebyshevBandpassFilterCDBNode : BaseAnalysisNode, IOverloadGroup
	{
		/// <summary>
		/// This string matches the other bandpass classes, which places them all in one group.
		/// </summary>
		public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Inverse Chebyshev Bandpass Filter");

		/// <summary>
		/// The full type name is unique per class, so it separates this overload from its siblings
		/// within the group.
		/// </summary>
		public string OverloadGroupSubId => typeof (InverseChebyshevBandpassFilterCDBNode).ToString();

		/// <summary>
		/// The body is empty, and all setup happens in the base constructor using
		/// viMethodCall.Target.
		/// </summary>
		public InverseChebyshevBandpassFilterCDBNode(NationalInstruments.Analysis.SourceModel.InverseChebyshevBandpassFilterCDBNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
			:base(viMethodCall.Target, parentNode, terminalInfo)
        {
		}

		protected InverseChebyshevBandpassFilterCDBNode(Node parentNode, InverseChebyshevBandpassFilterCDBNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			:base (parentNode, nodeToCopy, nodeCopyInfo)
		{
		}

		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// This override makes a copy come back as this class rather than the base type.
			return new InverseChebyshevBandpassFilterCDBNode(newParentNode, this, copyInfo);
		}

		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// Awaiting this before the tests ensures they run against the node only after base
			// propagation is done.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

			// L0 is the only terminal checked as required, and L1 through B2 are checked as
			// recommended.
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
