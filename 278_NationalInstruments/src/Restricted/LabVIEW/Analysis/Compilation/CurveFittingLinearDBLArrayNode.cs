/*
 * Declares the compiler-side node for a linear fit over double arrays, built from a source model
 * node and attached to a parent dataflow node. Type propagation awaits the base pass, then runs
 * connection checks on terminals looked up by name, requiring L0 and L1 and recommending ten
 * others. It reports a linear fit group string shared with the two waveform linear nodes and its
 * own type name as a sub-id.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
   internal class CurveFittingLinearDBLArrayNode : BaseAnalysisNode, IOverloadGroup
   {
      /// <summary>
      /// Only the source node's Target reaches the base constructor; the source node is not stored.
      /// </summary>
      public CurveFittingLinearDBLArrayNode(NationalInstruments.Analysis.SourceModel.CurveFittingLinearDBLArrayNode viMethodCall,Node parentNode,PluginNodeTerminalInfo terminalInfo)
         : base(viMethodCall.Target,parentNode,terminalInfo)
      {
      }
      /// <summary>
      /// Copy constructor used by CopyNodeInto; the base class does the copying.
      /// </summary>
      protected CurveFittingLinearDBLArrayNode(Node parentNode, CurveFittingLinearDBLArrayNode nodeToCopy, NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo)
         : base(parentNode, nodeToCopy, nodeCopyInfo)
      {
      }
      protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
      {
         // Building this exact type keeps the copy's terminal checks and overload identity.
         return new CurveFittingLinearDBLArrayNode(newParentNode, this, copyInfo);
      }
      public override async Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
      {
         await base.DoTypePropagationAsync(node,typePropagationAccessor,cancellationToken);
         // Checks begin only after the awaited base pass; like the polynomial array node, both L0
         // and L1 are required here.
         SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
         SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L1"));
         // The ten recommended checks are L2 to L4, R0, R1, R2, R4 and B0 to B2; compared with the
         // polynomial nodes, R2 is checked and T1 and T2 are not.
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
      }
      public string OverloadGroup
      {
         get 
         {
            // Shared with both waveform linear fit nodes, which puts the three in one overload
            // group separate from the polynomial group.
            return LocalizationHelpers.NotLocalized("NI:Analysis:Math:Linear Fit");
         }
      }

      public string OverloadGroupSubId
      {
         get 
         {
            // The namespace-qualified type name, ending in CurveFittingLinearDBLArrayNode,
            // distinguishes this overload within the linear fit group.
            return typeof(CurveFittingLinearDBLArrayNode).ToString();
         }
      }
      /// <summary>
      /// Auto-property with no initializer, so it reads null until assigned.
      /// </summary>
      public Node OriginalNode
      {
         get;
         set;
      }
   }
}
