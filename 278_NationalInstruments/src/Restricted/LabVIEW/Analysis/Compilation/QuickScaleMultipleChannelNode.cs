/*
 * Models a Quick Scale source-model call as a compiler graph node, built from the call's Target
 * and copied through CopyNodeInto with the protected copy constructor. After the base class
 * propagates types, it checks that L0 is connected as required and that R0, R1, L4 and R4 are
 * connected as recommended. Its overload group string matches the other Quick Scale nodes, and the
 * sub-id uses this class's full name.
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
	internal class QuickScaleMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
	{ 
		public QuickScaleMultipleChannelNode(ANSMC.QuickScaleMultipleChannelNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) : base((viMethodCall).Target, parentNode, terminalInfo)
		{
		}
		
		protected QuickScaleMultipleChannelNode(Node parentNode, QuickScaleMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{			
		}

		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new QuickScaleMultipleChannelNode(newParentNode, this, copyInfo);
		}
		
		/// <summary>
		/// The cancellation token goes only to the base call, and the terminal checks that follow
		/// it do not observe it.
		/// </summary>
		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
		{
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));

		}
		
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Quick Scale");
        
        /// <summary>
        /// The name is namespace-qualified through Type.ToString, so this value changes if the
        /// class is renamed or moved.
        /// </summary>
        public string OverloadGroupSubId => typeof(QuickScaleMultipleChannelNode).ToString();
        
        public Node OriginalNode { get; set; }	
	}
}
