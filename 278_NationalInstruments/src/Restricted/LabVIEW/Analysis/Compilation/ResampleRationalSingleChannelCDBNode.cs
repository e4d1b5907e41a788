/*
 * Compiler-side dataflow node for a single-channel overload of rational resampling, created from
 * the source-model call of the same simple name, whose Target goes to the base node. During type
 * propagation it awaits the base class, then applies the required-connection test to L0 and the
 * recommended-connection test to L1, L2, L4, T0, R0, R4, B0 and B1. Through IOverloadGroup it
 * reports the common "Resample Rational" group and its own full type name. Cloning is done by
 * CopyNodeInto via the protected copy constructor.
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
   internal class ResampleRationalSingleChannelCDBNode : BaseAnalysisNode, IOverloadGroup {
      /// <summary>
      /// The fully qualified parameter type is needed because inside this class the simple name
      /// refers to the compilation class; only Target is taken from the call.
      /// </summary>
      public ResampleRationalSingleChannelCDBNode(NationalInstruments.Analysis.SourceModel.ResampleRationalSingleChannelCDBNode viMethodCall,
         Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo) {
      }

      protected ResampleRationalSingleChannelCDBNode(Node parentNode, ResampleRationalSingleChannelCDBNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
         base(parentNode, nodeToCopy, nodeCopyInfo)
      {

      }

      protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
      {
         // Creating the derived type keeps a clone's terminal tests and overload identity
         // identical to the original's.
         return new ResampleRationalSingleChannelCDBNode(newParentNode, this, copyInfo);
      }

      public async override System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
      {
         await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
         //Call analysis helpers on required and recommended terminals
         SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
      }

        #region IOverloadGroup
        public string OverloadGroup {
            get { return "NI:Analysis:Signal Processing:Resample Rational".NotLocalized(); }
        }
        public string OverloadGroupSubId {
            get { return typeof(ResampleRationalSingleChannelCDBNode).ToString(); }
        }
        public Node OriginalNode { get; set; }
        #endregion
    }
}
