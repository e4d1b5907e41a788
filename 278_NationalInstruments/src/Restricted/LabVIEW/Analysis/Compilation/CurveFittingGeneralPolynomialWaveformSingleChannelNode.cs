/*
 * Declares the compiler-side node for a general polynomial fit over a single waveform channel,
 * made from a source model node under a parent dataflow node. Type propagation awaits the base
 * pass first, then runs connection checks on terminals fetched by name, with L0 required and
 * eleven others recommended. It shares the polynomial fit overload group string and uses its own
 * type name as the sub-id.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
   internal class CurveFittingGeneralPolynomialWaveformSingleChannelNode : BaseAnalysisNode, IOverloadGroup
   {
      /// <summary>
      /// Forwards only the source node's Target to the base constructor; the source node is not
      /// retained.
      /// </summary>
      public CurveFittingGeneralPolynomialWaveformSingleChannelNode(NationalInstruments.Analysis.SourceModel.CurveFittingGeneralPolynomialWaveformSingleChannelNode viMethodCall,Node parentNode,PluginNodeTerminalInfo terminalInfo)
         : base(viMethodCall.Target,parentNode,terminalInfo)
      {
      }
      /// <summary>
      /// Called from CopyNodeInto; the base constructor performs the copy using the supplied copy
      /// info.
      /// </summary>
      protected CurveFittingGeneralPolynomialWaveformSingleChannelNode(Node parentNode, CurveFittingGeneralPolynomialWaveformSingleChannelNode nodeToCopy, NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo)
         : base(parentNode, nodeToCopy, nodeCopyInfo)
      {
      }
      protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
      {
         // Returning this concrete class keeps the copy in the same overload group with the same
         // terminal checks.
         return new CurveFittingGeneralPolynomialWaveformSingleChannelNode(newParentNode, this, copyInfo);
      }
      public override async Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
      {
         await base.DoTypePropagationAsync(node,typePropagationAccessor,cancellationToken);
         // Runs only after the awaited base propagation; L0 is the sole required terminal here,
         // matching the multiple channel variant.
         SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
         // The eleven recommended checks cover L2 to L4, T1, T2, R0, R1, R4 and B0 to B2; L1 is
         // not checked at all.
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
      }
      public string OverloadGroup
      {
         get 
         {
            // Same string as the array and multiple channel polynomial nodes, so the three are
            // treated as one overload group.
            return LocalizationHelpers.NotLocalized("NI:Analysis:Math:General Polynomial Fit");
         }
      }

      public string OverloadGroupSubId
      {
         get 
         {
            // Type.ToString gives the namespace-qualified name ending in
            // CurveFittingGeneralPolynomialWaveformSingleChannelNode, which is unique within the
            // group.
            return typeof(CurveFittingGeneralPolynomialWaveformSingleChannelNode).ToString();
         }
      }
      /// <summary>
      /// Has no initializer, so it reads null until something sets it.
      /// </summary>
      public Node OriginalNode
      {
         get;
         set;
      }
   }
}
