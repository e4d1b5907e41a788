/*
 * Declares the compiler-side node for a linear fit over a single waveform channel, created from a
 * source model node under a parent dataflow node. Type propagation awaits the base pass first,
 * then runs connection checks on terminals fetched by name, requiring L0 and recommending ten
 * others. It shares the linear fit overload group string and uses its type name as the sub-id.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
   internal class CurveFittingLinearWaveformSingleChannelNode : BaseAnalysisNode, IOverloadGroup
   {
      /// <summary>
      /// Only the source node's Target is forwarded to the base constructor; the source node is not
      /// retained.
      /// </summary>
      public CurveFittingLinearWaveformSingleChannelNode(NationalInstruments.Analysis.SourceModel.CurveFittingLinearWaveformSingleChannelNode viMethodCall,Node parentNode,PluginNodeTerminalInfo terminalInfo)
         : base(viMethodCall.Target,parentNode,terminalInfo)
      {
      }
      /// <summary>
      /// Copy constructor called from CopyNodeInto; the base class performs the copy.
      /// </summary>
      protected CurveFittingLinearWaveformSingleChannelNode(Node parentNode, CurveFittingLinearWaveformSingleChannelNode nodeToCopy, NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo)
         : base(parentNode, nodeToCopy, nodeCopyInfo)
      {
      }
      protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
      {
         // Returning this exact class keeps the copy's overload identity and terminal checks.
         return new CurveFittingLinearWaveformSingleChannelNode(newParentNode, this, copyInfo);
      }
      public override async Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
      {
         await base.DoTypePropagationAsync(node,typePropagationAccessor,cancellationToken);
         // Checked only after the awaited base propagation; L0 is the single required terminal, as
         // in the multiple channel linear node.
         SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
         // The ten recommended checks cover L2 to L4, R0, R1, R2, R4 and B0 to B2; L1 is not
         // checked.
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
            // Identical to the other linear fit nodes' string, so the three form one overload
            // group.
            return LocalizationHelpers.NotLocalized("NI:Analysis:Math:Linear Fit");
         }
      }

      public string OverloadGroupSubId
      {
         get 
         {
            // The namespace-qualified type name, ending in
            // CurveFittingLinearWaveformSingleChannelNode, separates this overload from its linear
            // siblings.
            return typeof(CurveFittingLinearWaveformSingleChannelNode).ToString();
         }
      }
      /// <summary>
      /// Auto-property without an initializer, so it reads null until set.
      /// </summary>
      public Node OriginalNode
      {
         get;
         set;
      }
   }
}
