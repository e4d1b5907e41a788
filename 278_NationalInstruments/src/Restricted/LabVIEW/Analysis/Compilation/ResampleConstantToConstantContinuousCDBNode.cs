/*
 * Represents a Resample Constant to Constant Continuous source-model call as a compiler graph node
 * and checks its wiring after type propagation. The node is built from the source call's Target
 * and copied through CopyNodeInto with the protected copy constructor, so copies keep this type
 * and its checks. Its overload group string differs from those of the Quick Scale and Scale nodes
 * here, and the sub-id is the class's full name.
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
	internal class ResampleConstantToConstantContinuousCDBNode : BaseAnalysisNode, IOverloadGroup
	{ 
		/// <summary>
		/// Only viMethodCall.Target reaches the base, so viMethodCall must not be null.
		/// </summary>
		public ResampleConstantToConstantContinuousCDBNode(ANSMC.ResampleConstantToConstantContinuousCDBNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) : base((viMethodCall).Target, parentNode, terminalInfo)
		{
		}
		
		protected ResampleConstantToConstantContinuousCDBNode(Node parentNode, ResampleConstantToConstantContinuousCDBNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{			
		}

		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new ResampleConstantToConstantContinuousCDBNode(newParentNode, this, copyInfo);
		}
		
		/// <summary>
		/// Base propagation is awaited before any terminal check, and the cancellation token is
		/// passed only to that base call.
		/// </summary>
		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
		{
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
// L0 is the single required terminal, and ten others, L1 to L4, T0, R0, R1, R4, B0 and B1, get the
// recommended check.
SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));

		}
		
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Resample Constant to Constant Continuous");
        
        /// <summary>
        /// Type.ToString gives the namespace-qualified class name, which serves as the sub-id.
        /// </summary>
        public string OverloadGroupSubId => typeof(ResampleConstantToConstantContinuousCDBNode).ToString();
        
        public Node OriginalNode { get; set; }	
	}
}
