/*
 * Wraps a Scale source-model call as a compiler graph node whose wiring is checked once type
 * propagation has run. It checks the same terminals as the other Scale node here and shares that
 * node's overload group string, while its sub-id carries this class's own name. Copies come from
 * CopyNodeInto through the protected copy constructor, so they keep this type.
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
	internal class Scale2DDBLNode : BaseAnalysisNode, IOverloadGroup
	{ 
		public Scale2DDBLNode(ANSMC.Scale2DDBLNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) : base((viMethodCall).Target, parentNode, terminalInfo)
		{
		}
		
		protected Scale2DDBLNode(Node parentNode, Scale2DDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{			
		}

		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new Scale2DDBLNode(newParentNode, this, copyInfo);
		}
		
		/// <summary>
		/// The cancellation token reaches only the awaited base call and not the terminal checks
		/// that follow.
		/// </summary>
		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
		{
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
// L0 is required, while R0, R1, R2, L4 and R4 are only recommended.
SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));

		}
		
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Scale");
        
        /// <summary>
        /// Type.ToString returns the namespace-qualified name.
        /// </summary>
        public string OverloadGroupSubId => typeof(Scale2DDBLNode).ToString();
        
        public Node OriginalNode { get; set; }	
	}
}
