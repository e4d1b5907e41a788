/*
 * Turns a Quick Scale source-model call into a compiler graph node whose wiring is checked once
 * type propagation has run. The public constructor builds the node from the source call's Target,
 * and CopyNodeInto clones it through the protected copy constructor. Its overload group string is
 * the same as the other Quick Scale nodes, while the sub-id carries this class's own name.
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
	internal class QuickScale2DDBLNode : BaseAnalysisNode, IOverloadGroup
	{ 
		public QuickScale2DDBLNode(ANSMC.QuickScale2DDBLNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) : base((viMethodCall).Target, parentNode, terminalInfo)
		{
		}
		
		protected QuickScale2DDBLNode(Node parentNode, QuickScale2DDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{			
		}

		/// <summary>
		/// Because the copy is built as this class through the copy constructor, it keeps this
		/// class's overrides, including the terminal checks below.
		/// </summary>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new QuickScale2DDBLNode(newParentNode, this, copyInfo);
		}
		
		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
		{
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
// L0 alone gets the required check, and R0, R1, L4 and R4 get the recommended one, after the base
// call returns.
SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));

		}
		
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Quick Scale");
        
        public string OverloadGroupSubId => typeof(QuickScale2DDBLNode).ToString();
        
        public Node OriginalNode { get; set; }	
	}
}
