using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{

   #region EquiRippleBandstopFilterCDBArrayNode Regeneration Semantic
   /// <summary>
   /// Node for the CDB array bandstop variant, with checks identical to the DBL array node.
   /// </summary>
   internal class EquiRippleBandstopFilterCDBArrayNode : BaseAnalysisNode, IOverloadGroup
   {
      // Created by the builder, where the viMethodCall argument corresponds to the source model node.
      public EquiRippleBandstopFilterCDBArrayNode(global::NationalInstruments.Analysis.SourceModel.EquiRippleBandstopFilterCDBArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) :
         base (viMethodCall.Target, parentNode, terminalInfo)
      {}

      /// <summary>
      ///   Constructor called from CopyNodeInto.
      /// </summary>
      /// <param name="parentNode">The container that will hold this node</param>
      /// <param name="nodeToCopy"> The EquiRippleBandstopFilterCDBArrayNode being copied</param>
      /// <param name="nodeCopyInfo">Information about the copy operation</param>
      protected EquiRippleBandstopFilterCDBArrayNode(Node parentNode, EquiRippleBandstopFilterCDBArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
         base(parentNode, nodeToCopy, nodeCopyInfo)
      {}

      // This is invoked when a copy operation is performed.
      protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
      {
           // This builds the copy through the protected constructor, so OriginalNode starts null
           // on the new node.
           return new EquiRippleBandstopFilterCDBArrayNode(newParentNode, this, copyInfo);;
      }

      #region Overrides

      /// <summary>
      /// This method provides the behavior for the semantic analysis
      /// 
      /// The overridden method gets called during type propagation, after the System.Object.Type
      /// properties for all terminals on this function have been set. This function then
      /// adds information to the DFIR graph.
      /// </summary>
      /// <param name="node">DFIR Function node containing this node.</param>
      /// <param name="typePropagationAccessor">Terminal Type Accessor which should be used to get information about terminals.</param>
      /// <param name="cancellationToken">Cancellation token to see if the compile was aborted.</param>
      public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
      {
         // Base type propagation must finish before the connection tests run.
         await base.DoTypePropagationAsync (node, typePropagationAccessor, cancellationToken);

         // L0 is required. Every other terminal below raises only a recommendation when it is
         // unwired.
         this.GetTerminalByName ("L0").TestRequiredTerminalConnected();
         
         // Tests that ensure the type attribute referred to by 'this.GetTerminalByName (<name>)' is TestRecommendedTerminalConnected
         
         this.GetTerminalByName ("L1").TestRecommendedTerminalConnected();
         
         // The list of names must match the terminals this variant actually has, and a missing
         // name would not be found.
         this.GetTerminalByName ("L2").TestRecommendedTerminalConnected();
         
         this.GetTerminalByName ("L3").TestRecommendedTerminalConnected();
         
         this.GetTerminalByName ("T0").TestRecommendedTerminalConnected();
         
         this.GetTerminalByName ("R0").TestRecommendedTerminalConnected();
         
         // B0 is checked on all bandstop variants but not on the bandpass ones.
         this.GetTerminalByName ("B0").TestRecommendedTerminalConnected();
         
         this.GetTerminalByName ("B1").TestRecommendedTerminalConnected();
         
         this.GetTerminalByName ("L4").TestRecommendedTerminalConnected();
         
         this.GetTerminalByName ("R4").TestRecommendedTerminalConnected();
         
         this.GetTerminalByName ("B2").TestRecommendedTerminalConnected();

      }
      #endregion

      #region IOverloadGroup
      
       /// <summary>
      ///   Gets an identifier for the Equi-Ripple Bandstop Filter node that will be displayed in an overload selector.
      /// </summary>
      public string OverloadGroup
      {
         get
         {
            // This must equal the other three bandstop strings to keep the variants selectable
            // together.
            return "NI:Analysis:Signal Processing:Equi-Ripple Bandstop Filter".NotLocalized();
         }
      }

      /// <summary>
      ///    Gets the sub ID for the OverloadGroupSubId.
      /// </summary>
      public string OverloadGroupSubId
      {
         //This assumes that all resolvable node types are "flavors" of the same base class that lives in this assembly.
         get { return typeof (EquiRippleBandstopFilterCDBArrayNode).ToString(); }
      }
      #endregion IOverloadGroup
      
      /// <summary>
      ///   Gets or sets this node's original node.
      /// </summary>
      public Node OriginalNode { get; set; }
   }
   
   #endregion
}
