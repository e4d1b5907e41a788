/*
 * Represents a Quick Scale source-model call in the compiler graph and checks which terminals are
 * wired after type propagation. Compared with the other Quick Scale nodes here, it also checks L1
 * and T0. The node is created from the source call's Target and copied through CopyNodeInto. It is
 * grouped by the shared Quick Scale group string plus this class's name.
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
	internal class QuickScaleDBLNode : BaseAnalysisNode, IOverloadGroup
	{ 
		/// <summary>
		/// viMethodCall is dereferenced for its Target before the base constructor runs, so a null
		/// argument fails at once with a NullReferenceException.
		/// </summary>
		public QuickScaleDBLNode(ANSMC.QuickScaleDBLNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) : base((viMethodCall).Target, parentNode, terminalInfo)
		{
		}
		
		protected QuickScaleDBLNode(Node parentNode, QuickScaleDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{			
		}

		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new QuickScaleDBLNode(newParentNode, this, copyInfo);
		}
		
		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
		{
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
// The checks follow the awaited base propagation: L0 is required, and the six others, L1, T0, R0,
// R1, L4 and R4, are recommended.
SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));

		}
		
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Quick Scale");
        
        public string OverloadGroupSubId => typeof(QuickScaleDBLNode).ToString();
        
        public Node OriginalNode { get; set; }	
	}
}
