/*
 * Makes a compiler graph node for a Quick Scale source-model call and checks its terminal wiring
 * once type propagation is done. The node is built from the source call's Target and cloned
 * through CopyNodeInto, which keeps the concrete type so the same checks run on copies. Grouping
 * uses the shared Quick Scale string, with this class's name as the sub-id.
 */
using NationalInstruments.Dfir;
using NationalInstruments.Core;
using NationalInstruments.VI.Design;
using System;
using System.Threading.Tasks;
using NationalInstruments.Compiler.SemanticAnalysis;
using ANSMC = NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.VI.Design;
using System;
using System.Threading.Tasks;
    
namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation 
{
	internal class QuickScaleSingleChannelNode : BaseAnalysisNode, IOverloadGroup
	{ 
		/// <summary>
		/// The terminal info passes straight to the base, and viMethodCall must be non-null because
		/// its Target is read first.
		/// </summary>
		public QuickScaleSingleChannelNode(ANSMC.QuickScaleSingleChannelNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) : base((viMethodCall).Target, parentNode, terminalInfo)
		{
		}
		
		protected QuickScaleSingleChannelNode(Node parentNode, QuickScaleSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{			
		}

		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new QuickScaleSingleChannelNode(newParentNode, this, copyInfo);
		}
		
		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
		{
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
// Awaiting the base first means these checks run after its propagation finishes: L0 is required,
// and R0, R1, L4 and R4 are recommended.
SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));

		}
		
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Quick Scale");
        
        public string OverloadGroupSubId => typeof(QuickScaleSingleChannelNode).ToString();
        
        public Node OriginalNode { get; set; }	
	}
}
