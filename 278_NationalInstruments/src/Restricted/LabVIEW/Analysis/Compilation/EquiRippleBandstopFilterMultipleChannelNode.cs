/*
 * Compiler node for the multiple-channel form of the bandstop call. It is created from a
 * source-model call and can be copied into a new parent through CopyNodeInto. Type propagation
 * awaits the base pass and then checks wiring: L0 through the required check and nine terminals
 * through the recommended check. The overload group string matches the other bandstop nodes, and
 * the sub id is this class's qualified type name.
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
	internal class EquiRippleBandstopFilterMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
	{
		/// <summary>
		/// Forwards only viMethodCall.Target, together with the parent and terminal info, to the
		/// base node.
		/// </summary>
		public EquiRippleBandstopFilterMultipleChannelNode(NationalInstruments.Analysis.SourceModel.EquiRippleBandstopFilterMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{
		}


		/// <summary>
		/// Used only by CopyNodeInto; it passes everything to the base and sets no state of its
		/// own.
		/// </summary>
		protected EquiRippleBandstopFilterMultipleChannelNode(Node parentNode, EquiRippleBandstopFilterMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy,nodeCopyInfo)
		{

		}

		/// <summary>
		/// Each call yields a fresh instance under newParentNode; the source node itself is left as
		/// it is.
		/// </summary>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			EquiRippleBandstopFilterMultipleChannelNode newInstance = new EquiRippleBandstopFilterMultipleChannelNode(newParentNode, this, copyInfo);
			return newInstance;
		}

		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The base propagation runs first, and the terminal checks below start only after it
			// completes.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

			// L0 gets the required check; every other terminal listed gets only the recommended
			// check.
			SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
			// There is no B0 check here, unlike the 2D DBL array variant, so the list goes from R0
			// straight to B1.
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
		}

        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Equi-Ripple Bandstop Filter");

        /// <summary>
        /// Evaluates to the namespace-qualified class name, keeping this overload distinct within
        /// the shared bandstop group.
        /// </summary>
        public string OverloadGroupSubId => typeof(EquiRippleBandstopFilterMultipleChannelNode).ToString();

        public Node OriginalNode { get; set; }

    }
}
