/*
 * Compiler-side dataflow node for an overload of rational resampling, built from the source-model
 * call of the same simple name, with the call's Target handed to the base node. After awaiting
 * base type propagation, it applies the required-connection test to L0 and the
 * recommended-connection test to nine other terminals. It belongs to the shared "Resample
 * Rational" overload group and uses its full type name as the sub-id within it. The framework
 * clones it through CopyNodeInto, which forwards to the protected copy constructor.
 */
using System;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation {
   internal class ResampleRationalDBLNode : BaseAnalysisNode , IOverloadGroup {
      /// <summary>
      /// The parameter type is fully qualified because within this class the bare name
      /// ResampleRationalDBLNode means this compilation class.
      /// </summary>
      public ResampleRationalDBLNode(NationalInstruments.Analysis.SourceModel.ResampleRationalDBLNode viMethodCall,
         Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo) {         
      }
      
      protected ResampleRationalDBLNode(Node parentNode, ResampleRationalDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : 
         base(parentNode, nodeToCopy, nodeCopyInfo) {

      }

      protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo) {
         return new ResampleRationalDBLNode(newParentNode, this, copyInfo);
      }

      public async override System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken) {
         await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
         //Call analysis helpers on required and recommended terminals
         SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
      }

      #region IOverloadGroup
      public string OverloadGroup {
         // Each Resample Rational node here returns this same group string, so only
         // OverloadGroupSubId tells them apart.
         get { return "NI:Analysis:Signal Processing:Resample Rational".NotLocalized(); }
      }
      public string OverloadGroupSubId {
         get { return typeof(ResampleRationalDBLNode).ToString(); }
      }
      public Node OriginalNode { get; set; }
      #endregion
   }
}
