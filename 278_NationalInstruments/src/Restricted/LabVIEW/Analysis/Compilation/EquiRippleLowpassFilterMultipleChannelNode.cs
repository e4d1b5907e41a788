/*
 * Represents a multiple-channel equi-ripple lowpass filter call as a compiler node built on
 * BaseAnalysisNode, created from the source-model call's Target. Copies come from CopyNodeInto
 * through the protected copy constructor. Type propagation awaits the base pass, then tests L0 as
 * required and seven more terminals as recommended, leaving out B0. Its overload group is the
 * lowpass group rather than the highpass one.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Analysis.SourceModel;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
	internal class EquiRippleLowpassFilterMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
	{
		public EquiRippleLowpassFilterMultipleChannelNode(NationalInstruments.Analysis.SourceModel.EquiRippleLowpassFilterMultipleChannelNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{
		}

		protected EquiRippleLowpassFilterMultipleChannelNode(Node parentNode, EquiRippleLowpassFilterMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
		: base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}

		/// <summary>
		/// Copying as this exact type keeps its check list and its lowpass overload group.
		/// </summary>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new EquiRippleLowpassFilterMultipleChannelNode(newParentNode, this, copyInfo);
		}

		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			// L0 is the only required terminal; L1 to L4, T0, R0 and R4 are recommended, and B0 is
			// not tested.
			SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
		}

		public string OverloadGroup
		{
			get
			{
				// The lowpass text differs from the highpass group string, so this node is grouped
				// apart from the highpass classes.
				return "NI:Analysis:Signal Processing:Equi-Ripple Lowpass Filter".NotLocalized();
			}
		}

		public string OverloadGroupSubId
		{
			get
			{
				// The namespace-qualified class name acts as the key within the lowpass group.
				return typeof(EquiRippleLowpassFilterMultipleChannelNode).ToString();
			}
		}
		/// <summary>
		/// No code in this class sets it.
		/// </summary>
		public Node OriginalNode
		{
			get;
			set;
		}
	}
}
