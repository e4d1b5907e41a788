/*
 * Wraps a Quick Scale source-model call as a compiler graph node and checks its terminal wiring
 * after type propagation. CopyNodeInto and the protected copy constructor make copies, and those
 * copies keep this type. The node shares its overload group with the other Quick Scale nodes and
 * is told apart from them by its type name.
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
	internal class QuickScale1DDBLNode : BaseAnalysisNode, IOverloadGroup
	{ 
		/// <summary>
		/// Only the source call's Target reaches the base class, so viMethodCall must not be null.
		/// </summary>
		public QuickScale1DDBLNode(ANSMC.QuickScale1DDBLNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) : base((viMethodCall).Target, parentNode, terminalInfo)
		{
		}
		
		protected QuickScale1DDBLNode(Node parentNode, QuickScale1DDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{			
		}

		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new QuickScale1DDBLNode(newParentNode, this, copyInfo);
		}
		
		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
		{
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
// These checks run after base propagation completes: L0 takes the required check, and R0, R1, L4
// and R4 take the recommended one.
SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));

		}
		
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Quick Scale");
        
        /// <summary>
        /// Type.ToString yields the namespace-qualified class name, which is unique per class even
        /// though OverloadGroup is shared.
        /// </summary>
        public string OverloadGroupSubId => typeof(QuickScale1DDBLNode).ToString();
        
        public Node OriginalNode { get; set; }	
	}
}
