/*
 * Builds a compiler graph node for a Scale source-model call and checks its terminal wiring after
 * type propagation. It shares the Scale overload group with the other Scale node in this set, and
 * unlike the Quick Scale nodes it also checks R2. The node comes from the source call's Target and
 * is cloned through CopyNodeInto.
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
	internal class Scale1DDBLNode : BaseAnalysisNode, IOverloadGroup
	{ 
		/// <summary>
		/// viMethodCall must be non-null, and only its Target is used.
		/// </summary>
		public Scale1DDBLNode(ANSMC.Scale1DDBLNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) : base((viMethodCall).Target, parentNode, terminalInfo)
		{
		}
		
		protected Scale1DDBLNode(Node parentNode, Scale1DDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{			
		}

		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new Scale1DDBLNode(newParentNode, this, copyInfo);
		}
		
		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
		{
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
// After awaiting the base, L0 gets the required check, and R0, R1, R2, L4 and R4 get the
// recommended one.
SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));

		}
		
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Scale");
        
        /// <summary>
        /// The namespace-qualified class name keeps this node distinct within the shared Scale
        /// group.
        /// </summary>
        public string OverloadGroupSubId => typeof(Scale1DDBLNode).ToString();
        
        public Node OriginalNode { get; set; }	
	}
}
