/*
 * Compiler-side node for one signal-processing call. It is built from the Target of a source-model
 * call and copied through its protected copy constructor when the graph is copied. During type
 * propagation it runs the base pass, then checks its terminals: L0 through the required check and
 * ten others through the recommended check. It joins an overload group whose name it shares with
 * the other bandstop nodes, and it uses its own full type name as the sub id that sets it apart.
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
	internal class EquiRippleBandstopFilter2DDBLArrayNode : BaseAnalysisNode, IOverloadGroup
	{
		/// <summary>
		/// Only viMethodCall.Target reaches the base constructor; nothing else from the
		/// source-model call is kept by this class.
		/// </summary>
		public EquiRippleBandstopFilter2DDBLArrayNode(NationalInstruments.Analysis.SourceModel.EquiRippleBandstopFilter2DDBLArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{
		}


		/// <summary>
		/// Adds nothing beyond the base copy, so a copied node carries only what the base copies
		/// from nodeToCopy.
		/// </summary>
		protected EquiRippleBandstopFilter2DDBLArrayNode(Node parentNode, EquiRippleBandstopFilter2DDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy,nodeCopyInfo)
		{

		}

		/// <summary>
		/// Passes this node as nodeToCopy to the protected constructor and returns the new node
		/// typed as Node.
		/// </summary>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			EquiRippleBandstopFilter2DDBLArrayNode newInstance = new EquiRippleBandstopFilter2DDBLArrayNode(newParentNode, this, copyInfo);
			return newInstance;
		}

		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The base pass is awaited to completion before any terminal check runs, so every
			// check sees the node as the base left it.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

			// L0 is the only terminal that goes through the required check; each terminal after it
			// goes through the recommended check.
			SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
			// B0 is checked here but not in the single- and multiple-channel bandstop nodes.
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
		}

        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Equi-Ripple Bandstop Filter");

        /// <summary>
        /// ToString on a Type yields the namespace-qualified name, here
        /// NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EquiRippleBandstopFilter2DDBLArrayNode,
        /// which differs from every sibling sharing the same OverloadGroup string.
        /// </summary>
        public string OverloadGroupSubId => typeof(EquiRippleBandstopFilter2DDBLArrayNode).ToString();

        public Node OriginalNode { get; set; }

    }
}
