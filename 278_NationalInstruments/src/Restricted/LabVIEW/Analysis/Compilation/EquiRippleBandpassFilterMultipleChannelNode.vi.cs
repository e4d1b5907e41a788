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

   #region EquiRippleBandpassFilterMultipleChannelNode Regeneration Semantic
   /// <summary>
   /// Node for the multiple-channel bandpass variant. It has the same terminals and checks as the
   /// single-channel node, and only the type differs.
   /// </summary>
   internal class EquiRippleBandpassFilterMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
   {
      // Created by the builder, where the viMethodCall argument corresponds to the source model node.
      public EquiRippleBandpassFilterMultipleChannelNode(global::NationalInstruments.Analysis.SourceModel.EquiRippleBandpassFilterMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) :
         base (viMethodCall.Target, parentNode, terminalInfo)
      {}

      /// <summary>
      ///   Constructor called from CopyNodeInto.
      /// </summary>
      /// <param name="parentNode">The container that will hold this node</param>
      /// <param name="nodeToCopy"> The EquiRippleBandpassFilterMultipleChannelNode being copied</param>
      /// <param name="nodeCopyInfo">Information about the copy operation</param>
      protected EquiRippleBandpassFilterMultipleChannelNode(Node parentNode, EquiRippleBandpassFilterMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
         base(parentNode, nodeToCopy, nodeCopyInfo)
      {}

      // This is invoked when a copy operation is performed.
      protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
      {
           // The copy goes through the protected constructor so that the base class copies the
           // terminals. OriginalNode is left unset on the new node.
           return new EquiRippleBandpassFilterMultipleChannelNode(newParentNode, this, copyInfo);;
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
         // The base type propagation has to finish before the connection checks run on the
         // terminals.
         await base.DoTypePropagationAsync (node, typePropagationAccessor, cancellationToken);

         // Only L0 is required here. Leaving it unwired is reported as a required terminal that is
         // not connected.
         this.GetTerminalByName ("L0").TestRequiredTerminalConnected();
         
         // Tests that ensure the type attribute referred to by 'this.GetTerminalByName (<name>)' is TestRecommendedTerminalConnected
         
         this.GetTerminalByName ("L1").TestRecommendedTerminalConnected();
         
         // These checks add recommendation messages only and do not stop the compile path in this
         // method. A name absent from the terminal info would not be found.
         this.GetTerminalByName ("L2").TestRecommendedTerminalConnected();
         
         this.GetTerminalByName ("L3").TestRecommendedTerminalConnected();
         
         this.GetTerminalByName ("T0").TestRecommendedTerminalConnected();
         
         this.GetTerminalByName ("R0").TestRecommendedTerminalConnected();
         
         this.GetTerminalByName ("B1").TestRecommendedTerminalConnected();
         
         this.GetTerminalByName ("L4").TestRecommendedTerminalConnected();
         
         this.GetTerminalByName ("R4").TestRecommendedTerminalConnected();
         
         // As with the single-channel node, B0 is not checked on this bandpass variant.
         this.GetTerminalByName ("B2").TestRecommendedTerminalConnected();

      }
      #endregion

      #region IOverloadGroup
      
       /// <summary>
      ///   Gets an identifier for the Equi-Ripple Bandpass Filter node that will be displayed in an overload selector.
      /// </summary>
      public string OverloadGroup
      {
         get
         {
            // This must match the single-channel bandpass string character for character, or the
            // two will no longer share a selector.
            return "NI:Analysis:Signal Processing:Equi-Ripple Bandpass Filter".NotLocalized();
         }
      }

      /// <summary>
      ///    Gets the sub ID for the OverloadGroupSubId.
      /// </summary>
      public string OverloadGroupSubId
      {
         //This assumes that all resolvable node types are "flavors" of the same base class that lives in this assembly.
         get { return typeof (EquiRippleBandpassFilterMultipleChannelNode).ToString(); }
      }
      #endregion IOverloadGroup
      
      /// <summary>
      ///   Gets or sets this node's original node.
      /// </summary>
      public Node OriginalNode { get; set; }
   }
   
   #endregion
}
