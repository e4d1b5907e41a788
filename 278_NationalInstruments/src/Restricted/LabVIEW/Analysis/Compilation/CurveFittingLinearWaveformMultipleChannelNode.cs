/*
 * Declares the compiler-side node for a linear fit over multiple waveform channels, made from a
 * source model node under a parent dataflow node. Type propagation awaits the base pass, then
 * checks terminal connections by name with L0 as the only required terminal and ten recommended
 * ones. It belongs to the linear fit overload group through a shared string and is told apart from
 * its siblings by its type name.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
   internal class CurveFittingLinearWaveformMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
   {
      /// <summary>
      /// Passes just the source node's Target to the base; nothing else from the source node is
      /// kept.
      /// </summary>
      public CurveFittingLinearWaveformMultipleChannelNode(NationalInstruments.Analysis.SourceModel.CurveFittingLinearWaveformMultipleChannelNode viMethodCall,Node parentNode,PluginNodeTerminalInfo terminalInfo)
         : base(viMethodCall.Target,parentNode,terminalInfo)
      {
      }
      /// <summary>
      /// Reached through CopyNodeInto; copying is delegated entirely to the base constructor.
      /// </summary>
      protected CurveFittingLinearWaveformMultipleChannelNode(Node parentNode, CurveFittingLinearWaveformMultipleChannelNode nodeToCopy, NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo)
         : base(parentNode, nodeToCopy, nodeCopyInfo)
      {
      }
      protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
      {
         // Creating this concrete type preserves the overload group and checks on the copy.
         return new CurveFittingLinearWaveformMultipleChannelNode(newParentNode, this, copyInfo);
      }
      public override async Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
      {
         await base.DoTypePropagationAsync(node,typePropagationAccessor,cancellationToken);
         // Runs after the awaited base pass; L1 is not checked here, unlike in the linear array
         // variant.
         SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
         // Ten recommended checks: L2 to L4, R0, R1, R2, R4 and B0 to B2, the same set as the
         // other linear nodes.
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
            // Same string as the other two linear fit nodes, grouping them as overloads.
            return LocalizationHelpers.NotLocalized("NI:Analysis:Math:Linear Fit");
         }
      }

      public string OverloadGroupSubId
      {
         get 
         {
            // Type.ToString yields the namespace-qualified name ending in
            // CurveFittingLinearWaveformMultipleChannelNode, unique within the group.
            return typeof(CurveFittingLinearWaveformMultipleChannelNode).ToString();
         }
      }
      /// <summary>
      /// Stays null until assigned, as it has no initializer.
      /// </summary>
      public Node OriginalNode
      {
         get;
         set;
      }
   }
}
