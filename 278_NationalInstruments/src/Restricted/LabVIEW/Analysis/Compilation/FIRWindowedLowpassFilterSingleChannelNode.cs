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
  /// Compiler-side node for the single-channel overload of the FIR windowed lowpass filter. It is
  /// grouped with the other lowpass nodes by a shared name and told apart from them by its sub-id.
  /// </summary>
  internal class FIRWindowedLowpassFilterSingleChannelNode : BaseAnalysisNode, IOverloadGroup
  {
     
    #region Constructors
    
    /// <summary>
    /// Initializes a new instance of the <see cref="FIRWindowedLowpassFilterSingleChannelNode"/> class.
    /// </summary>
    /// <param name="viMethodCall">A representation of information associated
    ///    with the method call element that the node represents.</param>
    /// <param name="parentNode">Parent block diagram for the node.</param>
    /// <param name="terminalInfo">Terminal information (such as type and context-help text) of the node.</param>
    public FIRWindowedLowpassFilterSingleChannelNode(NationalInstruments.Analysis.SourceModel.FIRWindowedLowpassFilterSingleChannelNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) :
      base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="FIRWindowedLowpassFilterSingleChannelNode"/> class.
    /// Called when creating a copy of the given node.
    /// </summary>
    /// <param name="parentNode">The node that is a parent of this copy.</param>
    /// <param name="nodeToCopy">The node to copy.</param>
    /// <param name="nodeCopyInfo">Specifies which objects have been copied.</param>
    protected FIRWindowedLowpassFilterSingleChannelNode(Node parentNode, FIRWindowedLowpassFilterSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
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
         // The copy is created as this concrete type, so the copy keeps the same sub-id and the
         // shorter terminal check list below.
         return new FIRWindowedLowpassFilterSingleChannelNode(newParentNode, this, copyInfo); 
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
			// Terminal checks follow the base propagation pass, so they act on the node as the
			// base class has left it.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			
			// Ensure the required and recommended terminals are connected.
			SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
			// L0 is required and the rest are recommended. Unlike the DBL array and CDB overloads,
			// this list has no B0 check, so an unwired B0 is never reported here.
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
      // This group name is shared by all lowpass overloads and is not localized. It has to match
      // them exactly for this node to stay in the group.
      get { return NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FIR Windowed Lowpass Filter"); }
    }

    /// <summary>
    /// The overload group subId for this function. It is recommended to use
    /// the asembly qualified name of the concreate node type as the sub-id.
    /// </summary>
    public string OverloadGroupSubId
    {
      // The sub-id is the namespace-qualified type name from Type.ToString, without the assembly
      // part. It is unique per class but changes on rename or move.
      get { return typeof(FIRWindowedLowpassFilterSingleChannelNode).ToString(); }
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
