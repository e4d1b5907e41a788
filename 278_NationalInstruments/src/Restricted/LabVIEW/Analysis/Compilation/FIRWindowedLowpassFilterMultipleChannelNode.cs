using NationalInstruments.Dfir;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using System.Threading.Tasks;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
  #region Class Definition

  /// <summary>
  /// Compiler-side node for the multiple-channel overload of the FIR windowed lowpass filter. It
  /// shares the lowpass group name and is distinguished only by its sub-id.
  /// </summary>
  internal class FIRWindowedLowpassFilterMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
  {
     
    #region Constructors
    
    /// <summary>
    /// Initializes a new instance of the <see cref="FIRWindowedLowpassFilterMultipleChannelNode"/> class.
    /// </summary>
    /// <param name="viMethodCall">A representation of information associated
    ///    with the method call element that the node represents.</param>
    /// <param name="parentNode">Parent block diagram for the node.</param>
    /// <param name="terminalInfo">Terminal information (such as type and context-help text) of the node.</param>
    public FIRWindowedLowpassFilterMultipleChannelNode(NationalInstruments.Analysis.SourceModel.FIRWindowedLowpassFilterMultipleChannelNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) :
      base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="FIRWindowedLowpassFilterMultipleChannelNode"/> class.
    /// Called when creating a copy of the given node.
    /// </summary>
    /// <param name="parentNode">The node that is a parent of this copy.</param>
    /// <param name="nodeToCopy">The node to copy.</param>
    /// <param name="nodeCopyInfo">Specifies which objects have been copied.</param>
    protected FIRWindowedLowpassFilterMultipleChannelNode(Node parentNode, FIRWindowedLowpassFilterMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
      base(parentNode, nodeToCopy, nodeCopyInfo)
    {
    }
    
    #endregion
    
    #region Node and Terminal Operations

     /// <summary>
     /// When overridden in a derived class, interacts with the parent Node of this
     /// Node in order to make a copy of itself.
     /// </summary>
     /// <param name="newParentNode">The newly-created Node which will serve as the parent to this copy.</param>
     /// <param name="copyInfo">Objects contained by this element that have been copied as
     /// a result of this copy.</param>
     /// <returns>a copy of the <see cref="Node"/>.</returns>
     protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
     {
         // The copy must be this concrete type to keep its sub-id and its own list of terminal
         // checks, which leaves out B0.
         return new FIRWindowedLowpassFilterMultipleChannelNode(newParentNode, this, copyInfo); 
     }
    
    #endregion
    
    #region Type Propagation

		/// <summary>
		/// Performs type propagation calculations for the given node
		/// </summary>
		/// <param name="node">The DFIR node representing this element.</param>
		/// <param name="typePropagationAccessor">Used to query for things like the current type of a terminal.</param>
		/// <param name="cancellationToken">A cancellation token used to cancel a compilation after a certain amount of time</param>
		public override async Task DoTypePropagationAsync(
			Node node,
			ITypePropagationAccessor typePropagationAccessor,
			NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
		{
			// The base type propagation pass runs to completion before any wiring check below.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			
			// Ensure the required and recommended terminals are connected.
			SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
			// L0 is required and the others are recommended. As in the single-channel overload, B0
			// is not checked at all, so leaving it unwired raises nothing from this method.
			SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T1"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T2"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));		
		}
    #endregion

    #region OverloadGroup

    /// <summary>
    /// The overload group name for this function.
    /// </summary>
    public string OverloadGroup
    {
      // This group name is not localized and is identical across the lowpass overloads. Editing it
      // only here would separate this node from the group.
      get { return NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FIR Windowed Lowpass Filter"); }
    }

    /// <summary>
    /// The overload group subId for this function. It is recommended to use
    /// the asembly qualified name of the concreate node type as the sub-id.
    /// </summary>
    public string OverloadGroupSubId
    {
      // Type.ToString gives the namespace-qualified name with no assembly part. Renaming or moving
      // the class therefore changes this sub-id.
      get { return typeof(FIRWindowedLowpassFilterMultipleChannelNode).ToString(); }
    }

    /// <summary>
    /// This is the original node this one is overloaded from.
    /// When invoking the function node automatically,
    /// this one may be replaced by the overloaded node.
    /// The overloaded node will have an OriginalNode the original node.
    /// </summary>
    public Node OriginalNode
      { get; set; }
    #endregion

  }
  #endregion
}
