/*
 * Compiler node for the single-channel form of the bandstop call, with the same terminal checks as
 * the multiple-channel node. It is built from a source-model call's Target and copies itself into
 * a new parent through a protected copy constructor. Type propagation waits for the base pass and
 * then checks L0 as required and nine further terminals as recommended. It registers under the
 * shared bandstop overload group, and its type name serves as the sub id.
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
	internal class EquiRippleBandstopFilterSingleChannelNode : BaseAnalysisNode, IOverloadGroup
	{
		/// <summary>
		/// Keeps nothing from viMethodCall except its Target, which goes to the base constructor.
		/// </summary>
		public EquiRippleBandstopFilterSingleChannelNode(NationalInstruments.Analysis.SourceModel.EquiRippleBandstopFilterSingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{
		}


		/// <summary>
		/// The copy constructor defines no state of its own; whatever the copy holds comes from the
		/// base copy.
		/// </summary>
		protected EquiRippleBandstopFilterSingleChannelNode(Node parentNode, EquiRippleBandstopFilterSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy,nodeCopyInfo)
		{

		}

		/// <summary>
		/// Hands this node to the protected constructor as nodeToCopy, so the copy is of this exact
		/// class.
		/// </summary>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			EquiRippleBandstopFilterSingleChannelNode newInstance = new EquiRippleBandstopFilterSingleChannelNode(newParentNode, this, copyInfo);
			return newInstance;
		}

		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The checks depend on the base pass having finished, so it is awaited first.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

			// L0 alone is checked as required; the remaining terminals are checked as recommended.
			SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
			// As in the multiple-channel node, B0 is not checked, though the 2D DBL array variant
			// checks it.
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
		}

        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Equi-Ripple Bandstop Filter");

        /// <summary>
        /// For example, this returns
        /// NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EquiRippleBandstopFilterSingleChannelNode,
        /// which is unique within the bandstop group.
        /// </summary>
        public string OverloadGroupSubId => typeof(EquiRippleBandstopFilterSingleChannelNode).ToString();

        public Node OriginalNode { get; set; }

    }
}
