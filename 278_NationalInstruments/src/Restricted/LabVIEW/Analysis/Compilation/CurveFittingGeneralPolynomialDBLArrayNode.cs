/*
 * Declares the compiler-side node for a general polynomial fit over double arrays, built from a
 * source model node and attached to a parent dataflow node. During type propagation it first
 * awaits the base class pass and then checks terminal connections by name, treating L0 and L1 as
 * required and every other listed terminal as recommended. It reports a group string shared with
 * the other polynomial fit nodes, plus its own type name as a sub-id, so the overloads can be
 * grouped yet told apart.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
   internal class CurveFittingGeneralPolynomialDBLArrayNode : BaseAnalysisNode, IOverloadGroup
   {
      /// <summary>
      /// Only the source node's Target is handed to the base constructor; the source node itself is
      /// not kept on this instance.
      /// </summary>
      public CurveFittingGeneralPolynomialDBLArrayNode(NationalInstruments.Analysis.SourceModel.CurveFittingGeneralPolynomialDBLArrayNode viMethodCall,Node parentNode,PluginNodeTerminalInfo terminalInfo)
         : base(viMethodCall.Target,parentNode,terminalInfo)
      {
      }
      /// <summary>
      /// Copy constructor reached through CopyNodeInto; the base constructor does the copying with
      /// the given copy info.
      /// </summary>
      protected CurveFittingGeneralPolynomialDBLArrayNode(Node parentNode, CurveFittingGeneralPolynomialDBLArrayNode nodeToCopy, NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo)
         : base(parentNode, nodeToCopy, nodeCopyInfo)
      {
      }
      protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
      {
         // Building this concrete type, rather than a base node, keeps the terminal checks and
         // overload data on the copy.
         return new CurveFittingGeneralPolynomialDBLArrayNode(newParentNode, this, copyInfo);
      }
      public override async Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
      {
         await base.DoTypePropagationAsync(node,typePropagationAccessor,cancellationToken);
         // These checks run only after the awaited base pass has finished; the array variant
         // requires two terminals, while the waveform variants require only L0.
         SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
         SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L1"));
         // The remaining eleven terminals go only through the recommended check: L2 to L4, T1, T2,
         // R0, R1, R4 and B0 to B2.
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
            // The same string is returned by both waveform polynomial nodes, which places all
            // three in one overload group.
            return LocalizationHelpers.NotLocalized("NI:Analysis:Math:General Polynomial Fit");
         }
      }

      public string OverloadGroupSubId
      {
         get 
         {
            // Type.ToString yields the namespace-qualified class name, for example
            // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.CurveFittingGeneralPolynomialDBLArrayNode,
            // so each class in the group gets a distinct sub-id.
            return typeof(CurveFittingGeneralPolynomialDBLArrayNode).ToString();
         }
      }
      /// <summary>
      /// Auto-property with no initializer, so it reads null until some caller assigns it.
      /// </summary>
      public Node OriginalNode
      {
         get;
         set;
      }
   }
}
