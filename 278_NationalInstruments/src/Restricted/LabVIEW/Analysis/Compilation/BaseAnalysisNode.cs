/*
 * Wraps seven analysis-library calls as compiler dataflow nodes: one multichannel bandstop filter,
 * two auto-correlation variants and four cross-correlation variants. Each public constructor takes
 * the source-model call object and forwards only its Target, with the parent node and terminal
 * info, to BaseAnalysisNode. Graph copies go through CopyNodeInto, which calls the protected copy
 * constructor. During type propagation each node first awaits the base step, then checks by name
 * which terminals are wired. The IOverloadGroup members return a group string shared within a call
 * family and a per-class sub id; the classes share no state.
 */
namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
   using System;
   using System.Threading.Tasks;
   using NationalInstruments;
   using NationalInstruments.Dfir;
   using NationalInstruments.Dfir.Plugin;
   using NationalInstruments.SourceModel;
   using NationalInstruments.Core;
   using NationalInstruments.Compiler;
   using NationalInstruments.Compiler.SemanticAnalysis;
   using Node = NationalInstruments.Dfir.Node;

   /// <summary>
   /// Compiler node for the multichannel bandstop filter call. Beyond what BaseAnalysisNode holds,
   /// its only state is the OriginalNode property.
   /// </summary>
   internal class FIRWindowedBandstopFilterMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
   {
      /// <summary>
      /// Only viMethodCall.Target reaches the base, so this node keeps no reference to the call
      /// object. A null viMethodCall throws when Target is read, before the base constructor runs.
      /// </summary>
      public FIRWindowedBandstopFilterMultipleChannelNode(
         global::NationalInstruments.Analysis.SourceModel.FIRWindowedBandstopFilterMultipleChannelNode viMethodCall,
         Node parentNode,
         PluginNodeTerminalInfo terminalInfo) :
         base(viMethodCall.Target, parentNode, terminalInfo)
      {
      }
      /// <summary>
      /// Copy constructor used by CopyNodeInto; the base receives the source node and the copy info
      /// and decides what is carried over.
      /// </summary>
      protected FIRWindowedBandstopFilterMultipleChannelNode(
         Node parentNode,
         FIRWindowedBandstopFilterMultipleChannelNode nodeToCopy,
         NodeCopyInfo nodeCopyInfo) :
         base(parentNode, nodeToCopy, nodeCopyInfo)
      {
      }
      /// <summary>
      /// Constructs this exact class, so a copied graph keeps the filter's terminal checks and
      /// overload identity instead of getting a plain base node.
      /// </summary>
      protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
      {
         return new FIRWindowedBandstopFilterMultipleChannelNode(
            newParentNode, this, copyInfo);
      }

      #region Code Behavior

      /// <summary>
      /// The base propagation is awaited before any terminal check runs. The node, accessor and
      /// cancellation token are used only by that base call, so the checks below do not observe
      /// cancellation.
      /// </summary>
      public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
      {
         await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
         #region Type Check the other terminals, just to make sure the user has them all wired
         // Terminals are looked up by name, so these strings must match the names in the terminal
         // info the node was built with. L0 is the one terminal sent to the required check; the
         // other nine go to the recommended check.
         SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T1"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T2"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
         #endregion
      }
      #endregion

      #region IOverloadGroup Members

      /// <summary>
      /// The group literal is passed through LocalizationHelpers.NotLocalized. No other class in
      /// this file returns this string, so this filter is the only member of its group here.
      /// </summary>
      public String OverloadGroup
      {
         get { return LocalizationHelpers.NotLocalized(
@"NI:Analysis:Signal Processing:FIR Windowed Bandstop Filter" ); }
      }

      /// <summary>
      /// Type.ToString gives the namespace-qualified name, e.g.
      /// NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FIRWindowedBandstopFilterMultipleChannelNode.
      /// This distinguishes the class from any other node that reports the same group.
      /// </summary>
      public String OverloadGroupSubId
      {
         get { return typeof(FIRWindowedBandstopFilterMultipleChannelNode).ToString(); }
      }

      /// <summary>
      /// Auto-property with no logic of its own; it exists to satisfy IOverloadGroup, and callers
      /// set it.
      /// </summary>
      public Node OriginalNode { get; set; }
      #endregion
   }

   /// <summary>
   /// First auto-correlation variant. Its OverloadGroup string is identical to
   /// SignalCorrelationAutoScalarDBLNode's, so the two are told apart by sub id and differ in which
   /// terminals they check.
   /// </summary>
   internal class SignalCorrelationAutoCDBNode : BaseAnalysisNode, IOverloadGroup
   {
      /// <summary>
      /// Same construction pattern as the filter node: the Target of the matching source-model call
      /// goes to the base.
      /// </summary>
      public SignalCorrelationAutoCDBNode(
         global::NationalInstruments.Analysis.SourceModel.SignalCorrelationAutoCDBNode viMethodCall,
         Node parentNode,
         PluginNodeTerminalInfo terminalInfo) :
         base(viMethodCall.Target, parentNode, terminalInfo)
      {
      }
      protected SignalCorrelationAutoCDBNode(
         Node parentNode,
         SignalCorrelationAutoCDBNode nodeToCopy,
         NodeCopyInfo nodeCopyInfo) :
         base(parentNode, nodeToCopy, nodeCopyInfo)
      {
      }
      /// <summary>
      /// Returning this class keeps the copy in the auto-correlation group with the same sub id as
      /// the original.
      /// </summary>
      protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
      {
         return new SignalCorrelationAutoCDBNode(
            newParentNode, this, copyInfo);
      }

      #region Code Behavior

      /// <summary>
      /// The checks only take effect after the base propagation completes, because of the await.
      /// </summary>
      public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
      {
         await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
         #region Type Check the other terminals, just to make sure the user has them all wired
         // Five terminals are checked: L0 as required; L1, L4, R0 and R4 as recommended.
         SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
         #endregion
      }
      #endregion

      #region IOverloadGroup Members

      public String OverloadGroup
      {
         // Group membership is by string value. This literal must stay equal to the one in
         // SignalCorrelationAutoScalarDBLNode for both classes to report one group.
         get { return LocalizationHelpers.NotLocalized(
@"NI:Analysis:Signal Processing:SignalCorrelationAuto" ); }
      }

      public String OverloadGroupSubId
      {
         // Yields the namespace-qualified name ending in SignalCorrelationAutoCDBNode, which
         // separates it from the scalar auto-correlation sibling.
         get { return typeof(SignalCorrelationAutoCDBNode).ToString(); }
      }

      public Node OriginalNode { get; set; }
      #endregion
   }

   /// <summary>
   /// Second auto-correlation variant, sharing the group string of SignalCorrelationAutoCDBNode.
   /// </summary>
   internal class SignalCorrelationAutoScalarDBLNode : BaseAnalysisNode, IOverloadGroup
   {
      /// <summary>
      /// The parameter type is the source-model class of the same name, so each compiler node
      /// accepts only its own call kind.
      /// </summary>
      public SignalCorrelationAutoScalarDBLNode(
         global::NationalInstruments.Analysis.SourceModel.SignalCorrelationAutoScalarDBLNode viMethodCall,
         Node parentNode,
         PluginNodeTerminalInfo terminalInfo) :
         base(viMethodCall.Target, parentNode, terminalInfo)
      {
      }
      protected SignalCorrelationAutoScalarDBLNode(
         Node parentNode,
         SignalCorrelationAutoScalarDBLNode nodeToCopy,
         NodeCopyInfo nodeCopyInfo) :
         base(parentNode, nodeToCopy, nodeCopyInfo)
      {
      }
      protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
      {
         // Copies stay as this scalar variant, so the seven-terminal check list below carries over
         // to the copy.
         return new SignalCorrelationAutoScalarDBLNode(
            newParentNode, this, copyInfo);
      }

      #region Code Behavior

      public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
      {
         await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
         #region Type Check the other terminals, just to make sure the user has them all wired
         // Seven terminals are checked. Compared with SignalCorrelationAutoCDBNode, L1 is not
         // checked, and L2, T0 and B0 are added as recommended; L0 is still the only required one.
         SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B0"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
         #endregion
      }
      #endregion

      #region IOverloadGroup Members

      public String OverloadGroup
      {
         get { return LocalizationHelpers.NotLocalized(
@"NI:Analysis:Signal Processing:SignalCorrelationAuto" ); }
      }

      public String OverloadGroupSubId
      {
         // Example:
         // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.SignalCorrelationAutoScalarDBLNode,
         // distinct from the CDB variant's sub id.
         get { return typeof(SignalCorrelationAutoScalarDBLNode).ToString(); }
      }

      public Node OriginalNode { get; set; }
      #endregion
   }

   /// <summary>
   /// First of four cross-correlation variants. All four return the same OverloadGroup string and
   /// differ in sub id and terminal checks.
   /// </summary>
   internal class SignalCorrelationCrossCDBNode : BaseAnalysisNode, IOverloadGroup
   {
      /// <summary>
      /// Forwards the Target of the source-model cross-correlation call; the call object itself is
      /// not stored.
      /// </summary>
      public SignalCorrelationCrossCDBNode(
         global::NationalInstruments.Analysis.SourceModel.SignalCorrelationCrossCDBNode viMethodCall,
         Node parentNode,
         PluginNodeTerminalInfo terminalInfo) :
         base(viMethodCall.Target, parentNode, terminalInfo)
      {
      }
      protected SignalCorrelationCrossCDBNode(
         Node parentNode,
         SignalCorrelationCrossCDBNode nodeToCopy,
         NodeCopyInfo nodeCopyInfo) :
         base(parentNode, nodeToCopy, nodeCopyInfo)
      {
      }
      protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
      {
         // Builds the copy through the protected constructor below, keeping this variant's
         // identity in the copied graph.
         return new SignalCorrelationCrossCDBNode(
            newParentNode, this, copyInfo);
      }

      #region Code Behavior

      public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
      {
         await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
         #region Type Check the other terminals, just to make sure the user has them all wired
         // Unlike the auto-correlation nodes, the cross-correlation variants send both L0 and L1
         // to the required check.
         SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
         SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L1"));
         // Recommended set for this variant: L2, L3, L4, R0 and R4. T0 and B0 are not checked
         // here.
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
         #endregion
      }
      #endregion

      #region IOverloadGroup Members

      public String OverloadGroup
      {
         // Same literal in all four cross-correlation classes; changing one of them moves that
         // class out of the shared group.
         get { return LocalizationHelpers.NotLocalized(
@"NI:Analysis:Signal Processing:SignalCorrelationCross" ); }
      }

      public String OverloadGroupSubId
      {
         // Qualified name ending in SignalCorrelationCrossCDBNode, unique among the four cross
         // variants.
         get { return typeof(SignalCorrelationCrossCDBNode).ToString(); }
      }

      public Node OriginalNode { get; set; }
      #endregion
   }

   /// <summary>
   /// Cross-correlation variant with the longest check list in this file: two required and seven
   /// recommended terminals.
   /// </summary>
   internal class SignalCorrelationCrossScalarDBLNode : BaseAnalysisNode, IOverloadGroup
   {
      public SignalCorrelationCrossScalarDBLNode(
         global::NationalInstruments.Analysis.SourceModel.SignalCorrelationCrossScalarDBLNode viMethodCall,
         Node parentNode,
         PluginNodeTerminalInfo terminalInfo) :
         base(viMethodCall.Target, parentNode, terminalInfo)
      {
      }
      protected SignalCorrelationCrossScalarDBLNode(
         Node parentNode,
         SignalCorrelationCrossScalarDBLNode nodeToCopy,
         NodeCopyInfo nodeCopyInfo) :
         base(parentNode, nodeToCopy, nodeCopyInfo)
      {
      }
      protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
      {
         // The copy keeps this class, so its nine-terminal checks apply to copied graphs too.
         return new SignalCorrelationCrossScalarDBLNode(
            newParentNode, this, copyInfo);
      }

      #region Code Behavior

      public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
      {
         await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
         #region Type Check the other terminals, just to make sure the user has them all wired
         // L0 and L1 are required, as in every cross variant here.
         SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
         SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L1"));
         // Recommended: L2, L3, T0, R0, B0, L4 and R4. This is SignalCorrelationCrossCDBNode's
         // list plus T0 and B0.
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B0"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
         #endregion
      }
      #endregion

      #region IOverloadGroup Members

      public String OverloadGroup
      {
         get { return LocalizationHelpers.NotLocalized(
@"NI:Analysis:Signal Processing:SignalCorrelationCross" ); }
      }

      public String OverloadGroupSubId
      {
         // Qualified name ending in SignalCorrelationCrossScalarDBLNode.
         get { return typeof(SignalCorrelationCrossScalarDBLNode).ToString(); }
      }

      public Node OriginalNode { get; set; }
      #endregion
   }

   /// <summary>
   /// Mixed-input cross-correlation variant. Its terminal checks match
   /// SignalCorrelationCrossScalarDBLAnd1DDBLNode's exactly.
   /// </summary>
   internal class SignalCorrelationCross1DDBLAndScalarDBLNode : BaseAnalysisNode, IOverloadGroup
   {
      public SignalCorrelationCross1DDBLAndScalarDBLNode(
         global::NationalInstruments.Analysis.SourceModel.SignalCorrelationCross1DDBLAndScalarDBLNode viMethodCall,
         Node parentNode,
         PluginNodeTerminalInfo terminalInfo) :
         base(viMethodCall.Target, parentNode, terminalInfo)
      {
      }
      protected SignalCorrelationCross1DDBLAndScalarDBLNode(
         Node parentNode,
         SignalCorrelationCross1DDBLAndScalarDBLNode nodeToCopy,
         NodeCopyInfo nodeCopyInfo) :
         base(parentNode, nodeToCopy, nodeCopyInfo)
      {
      }
      protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
      {
         // Preserves this class on copy; the structurally identical sibling class would otherwise
         // share every behavior but the sub id.
         return new SignalCorrelationCross1DDBLAndScalarDBLNode(
            newParentNode, this, copyInfo);
      }

      #region Code Behavior

      public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
      {
         await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
         #region Type Check the other terminals, just to make sure the user has them all wired
         // Two required terminals, L0 and L1, as in the other cross variants.
         SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
         SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L1"));
         // Recommended: L2, T0, R0, B0, L4 and R4. L3, which the scalar and CDB cross variants
         // check, is absent here.
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B0"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
         #endregion
      }
      #endregion

      #region IOverloadGroup Members

      public String OverloadGroup
      {
         get { return LocalizationHelpers.NotLocalized(
@"NI:Analysis:Signal Processing:SignalCorrelationCross" ); }
      }

      public String OverloadGroupSubId
      {
         // Qualified name ending in SignalCorrelationCross1DDBLAndScalarDBLNode. Within the group,
         // this is what separates it from the class below, which has the same checks.
         get { return typeof(SignalCorrelationCross1DDBLAndScalarDBLNode).ToString(); }
      }

      public Node OriginalNode { get; set; }
      #endregion
   }

   /// <summary>
   /// Counterpart of SignalCorrelationCross1DDBLAndScalarDBLNode with the same group, same required
   /// terminals and same recommended terminals.
   /// </summary>
   internal class SignalCorrelationCrossScalarDBLAnd1DDBLNode : BaseAnalysisNode, IOverloadGroup
   {
      public SignalCorrelationCrossScalarDBLAnd1DDBLNode(
         global::NationalInstruments.Analysis.SourceModel.SignalCorrelationCrossScalarDBLAnd1DDBLNode viMethodCall,
         Node parentNode,
         PluginNodeTerminalInfo terminalInfo) :
         base(viMethodCall.Target, parentNode, terminalInfo)
      {
      }
      protected SignalCorrelationCrossScalarDBLAnd1DDBLNode(
         Node parentNode,
         SignalCorrelationCrossScalarDBLAnd1DDBLNode nodeToCopy,
         NodeCopyInfo nodeCopyInfo) :
         base(parentNode, nodeToCopy, nodeCopyInfo)
      {
      }
      protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
      {
         // Copying yields this class, so the sub id below is kept, and with it the class's
         // identity within the group.
         return new SignalCorrelationCrossScalarDBLAnd1DDBLNode(
            newParentNode, this, copyInfo);
      }

      #region Code Behavior

      public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
      {
         await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
         #region Type Check the other terminals, just to make sure the user has them all wired
         // The checks, and their order, are identical to
         // SignalCorrelationCross1DDBLAndScalarDBLNode's. A change to one list needs the same
         // change in the other to keep the two consistent.
         SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
         SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L1"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B0"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
         SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
         #endregion
      }
      #endregion

      #region IOverloadGroup Members

      public String OverloadGroup
      {
         get { return LocalizationHelpers.NotLocalized(
@"NI:Analysis:Signal Processing:SignalCorrelationCross" ); }
      }

      public String OverloadGroupSubId
      {
         // Qualified name ending in SignalCorrelationCrossScalarDBLAnd1DDBLNode. Because group and
         // checks are shared, this sub id and the constructor's parameter type are the only
         // differences from its sibling.
         get { return typeof(SignalCorrelationCrossScalarDBLAnd1DDBLNode).ToString(); }
      }

      public Node OriginalNode { get; set; }
      #endregion
   }

}
