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

   #region EquiRippleBandpassFilterSingleChannelNode Regeneration Semantic
   /// <summary>
   /// Node for the single-channel bandpass variant. It shares its overload group with the
   /// multiple-channel bandpass node and is told apart from it only by OverloadGroupSubId.
   /// </summary>
   internal class EquiRippleBandpassFilterSingleChannelNode : BaseAnalysisNode, IOverloadGroup
   {
      // Created by the builder, where the viMethodCall argument corresponds to the source model node.
      public EquiRippleBandpassFilterSingleChannelNode(global::NationalInstruments.Analysis.SourceModel.EquiRippleBandpassFilterSingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) :
         base (viMethodCall.Target, parentNode, terminalInfo)
      {}

      /// <summary>
      ///   Constructor called from CopyNodeInto.
      /// </summary>
      /// <param name="parentNode">The container that will hold this node</param>
      /// <param name="nodeToCopy"> The EquiRippleBandpassFilterSingleChannelNode being copied</param>
      /// <param name="nodeCopyInfo">Information about the copy operation</param>
      protected EquiRippleBandpassFilterSingleChannelNode(Node parentNode, EquiRippleBandpassFilterSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
         base(parentNode, nodeToCopy, nodeCopyInfo)
      {}

      // This is invoked when a copy operation is performed.
      protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
      {
           // The copy must be built through the protected copy constructor so that the base class
           // carries the terminals over. OriginalNode is not passed along, so the copy starts with
           // it unset.
           return new EquiRippleBandpassFilterSingleChannelNode(newParentNode, this, copyInfo);;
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
         // The base pass runs first, so the terminal checks below see the types it has already
         // settled.
         await base.DoTypePropagationAsync (node, typePropagationAccessor, cancellationToken);

         // L0 is the only terminal that must be wired. An unwired L0 is flagged as a required
         // connection, while every other terminal below only gets a recommendation.
         this.GetTerminalByName ("L0").TestRequiredTerminalConnected();
         
         // Tests that ensure the type attribute referred to by 'this.GetTerminalByName (<name>)' is TestRecommendedTerminalConnected
         
         this.GetTerminalByName ("L1").TestRecommendedTerminalConnected();
         
         // The order of these checks only decides the order in which the messages are raised. A
         // terminal name missing from this node's terminal info makes GetTerminalByName fail to
         // find it.
         this.GetTerminalByName ("L2").TestRecommendedTerminalConnected();
         
         this.GetTerminalByName ("L3").TestRecommendedTerminalConnected();
         
         this.GetTerminalByName ("T0").TestRecommendedTerminalConnected();
         
         this.GetTerminalByName ("R0").TestRecommendedTerminalConnected();
         
         this.GetTerminalByName ("B1").TestRecommendedTerminalConnected();
         
         this.GetTerminalByName ("L4").TestRecommendedTerminalConnected();
         
         this.GetTerminalByName ("R4").TestRecommendedTerminalConnected();
         
         // This bandpass node has no B0 check, unlike the bandstop nodes, so B0 is not covered
         // here.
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
            // Both bandpass nodes return this same text, which is what groups them in one overload
            // selector. Changing it in one file only would split them apart. NotLocalized marks it
            // as an identifier rather than display text to translate.
            return "NI:Analysis:Signal Processing:Equi-Ripple Bandpass Filter".NotLocalized();
         }
      }

      /// <summary>
      ///    Gets the sub ID for the OverloadGroupSubId.
      /// </summary>
      public string OverloadGroupSubId
      {
         //This assumes that all resolvable node types are "flavors" of the same base class that lives in this assembly.
         get { return typeof (EquiRippleBandpassFilterSingleChannelNode).ToString(); }
      }
      #endregion IOverloadGroup
      
      /// <summary>
      ///   Gets or sets this node's original node.
      /// </summary>
      public Node OriginalNode { get; set; }
   }
   
   #endregion
}
