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

   #region EquiRippleBandstopFilterDBLNode Regeneration Semantic
   /// <summary>
   /// Node for the scalar DBL bandstop variant, with the same checks as the array variants.
   /// </summary>
   internal class EquiRippleBandstopFilterDBLNode : BaseAnalysisNode, IOverloadGroup
   {
      // Created by the builder, where the viMethodCall argument corresponds to the source model node.
      public EquiRippleBandstopFilterDBLNode(global::NationalInstruments.Analysis.SourceModel.EquiRippleBandstopFilterDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) :
         base (viMethodCall.Target, parentNode, terminalInfo)
      {}

      /// <summary>
      ///   Constructor called from CopyNodeInto.
      /// </summary>
      /// <param name="parentNode">The container that will hold this node</param>
      /// <param name="nodeToCopy"> The EquiRippleBandstopFilterDBLNode being copied</param>
      /// <param name="nodeCopyInfo">Information about the copy operation</param>
      protected EquiRippleBandstopFilterDBLNode(Node parentNode, EquiRippleBandstopFilterDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
         base(parentNode, nodeToCopy, nodeCopyInfo)
      {}

      // This is invoked when a copy operation is performed.
      protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
      {
           // The copy uses the protected constructor so that the base class copies the terminals.
           // OriginalNode is not carried over.
           return new EquiRippleBandstopFilterDBLNode(newParentNode, this, copyInfo);;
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
         // The base pass runs first, so the terminal types are set before the checks.
         await base.DoTypePropagationAsync (node, typePropagationAccessor, cancellationToken);

         // Only L0 is required to be connected.
         this.GetTerminalByName ("L0").TestRequiredTerminalConnected();
         
         // Tests that ensure the type attribute referred to by 'this.GetTerminalByName (<name>)' is TestRecommendedTerminalConnected
         
         this.GetTerminalByName ("L1").TestRecommendedTerminalConnected();
         
         // The remaining checks only recommend wiring. Their order affects only the order of the
         // reported messages.
         this.GetTerminalByName ("L2").TestRecommendedTerminalConnected();
         
         this.GetTerminalByName ("L3").TestRecommendedTerminalConnected();
         
         this.GetTerminalByName ("T0").TestRecommendedTerminalConnected();
         
         this.GetTerminalByName ("R0").TestRecommendedTerminalConnected();
         
         // B0 is the bandstop-only terminal and is absent from the bandpass checks.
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
            // This is the same group string as the other bandstop nodes. Editing it here alone
            // would split the selector.
            return "NI:Analysis:Signal Processing:Equi-Ripple Bandstop Filter".NotLocalized();
         }
      }

      /// <summary>
      ///    Gets the sub ID for the OverloadGroupSubId.
      /// </summary>
      public string OverloadGroupSubId
      {
         //This assumes that all resolvable node types are "flavors" of the same base class that lives in this assembly.
         get { return typeof (EquiRippleBandstopFilterDBLNode).ToString(); }
      }
      #endregion IOverloadGroup
      
      /// <summary>
      ///   Gets or sets this node's original node.
      /// </summary>
      public Node OriginalNode { get; set; }
   }
   
   #endregion
}
