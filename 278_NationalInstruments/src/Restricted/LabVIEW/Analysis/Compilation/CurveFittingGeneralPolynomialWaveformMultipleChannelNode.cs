/*
 * Declares the compiler-side node for a general polynomial fit over multiple waveform channels,
 * created from a source model node under a parent dataflow node. Type propagation awaits the base
 * class pass, then looks terminals up by name and runs connection checks, with L0 as the only
 * required terminal. The node joins the polynomial fit overload group through a shared string and
 * tells itself apart from its siblings by its type name.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
   internal class CurveFittingGeneralPolynomialWaveformMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
   {
      /// <summary>
      /// Passes only the source node's Target to the base; nothing else from the source node is
      /// stored here.
      /// </summary>
      public CurveFittingGeneralPolynomialWaveformMultipleChannelNode(NationalInstruments.Analysis.SourceModel.CurveFittingGeneralPolynomialWaveformMultipleChannelNode viMethodCall,Node parentNode,PluginNodeTerminalInfo terminalInfo)
         : base(viMethodCall.Target,parentNode,terminalInfo)
      {
      }
      /// <summary>
      /// Used by CopyNodeInto; all copying is delegated to the base constructor.
      /// </summary>
      protected CurveFittingGeneralPolynomialWaveformMultipleChannelNode(Node parentNode, CurveFittingGeneralPolynomialWaveformMultipleChannelNode nodeToCopy, NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo)
         : base(parentNode, nodeToCopy, nodeCopyInfo)
      {
      }
      protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
      {
         // Creating this exact type keeps the overload group and terminal checks on the copy.
         return new CurveFittingGeneralPolynomialWaveformMultipleChannelNode(newParentNode, this, copyInfo);
      }
      public override async Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
      {
         await base.DoTypePropagationAsync(node,typePropagationAccessor,cancellationToken);
         // Unlike the double array variant, L1 is not checked at all here, and L0 is the single
         // required terminal; the checks start only once the base pass has finished.
         SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
         // Eleven terminals are checked as recommended, the same set the other polynomial nodes
         // use: L2 to L4, T1, T2, R0, R1, R4 and B0 to B2.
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
            // Identical to the string in the other two polynomial nodes, which is what groups them
            // as overloads of one fit.
            return LocalizationHelpers.NotLocalized("NI:Analysis:Math:General Polynomial Fit");
         }
      }

      public string OverloadGroupSubId
      {
         get 
         {
            // The namespace-qualified type name, ending in
            // CurveFittingGeneralPolynomialWaveformMultipleChannelNode, separates this overload
            // from the single channel and array variants.
            return typeof(CurveFittingGeneralPolynomialWaveformMultipleChannelNode).ToString();
         }
      }
      /// <summary>
      /// Plain auto-property; it stays null until assigned, since it has no initializer.
      /// </summary>
      public Node OriginalNode
      {
         get;
         set;
      }
   }
}
