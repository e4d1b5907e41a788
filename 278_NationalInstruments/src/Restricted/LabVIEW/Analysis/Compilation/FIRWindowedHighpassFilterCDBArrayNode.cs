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
  /// Compiler-side node for the CDB array overload of the FIR windowed highpass filter. It shares
  /// the highpass group name and differs from the other highpass node only by sub-id.
  /// </summary>
  internal class FIRWindowedHighpassFilterCDBArrayNode : BaseAnalysisNode, IOverloadGroup
  {
     
    #region Constructors
    
    /// <summary>
    /// Initializes a new instance of the <see cref="FIRWindowedHighpassFilterCDBArrayNode"/> class.
    /// </summary>
    /// <param name="viMethodCall">A representation of information associated
    ///    with the method call element that the node represents.</param>
    /// <param name="parentNode">Parent block diagram for the node.</param>
    /// <param name="terminalInfo">Terminal information (such as type and context-help text) of the node.</param>
    public FIRWindowedHighpassFilterCDBArrayNode(NationalInstruments.Analysis.SourceModel.FIRWindowedHighpassFilterCDBArrayNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) :
      base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="FIRWindowedHighpassFilterCDBArrayNode"/> class.
    /// Called when creating a copy of the given node.
    /// </summary>
    /// <param name="parentNode">The node that is a parent of this copy.</param>
    /// <param name="nodeToCopy">The node to copy.</param>
    /// <param name="nodeCopyInfo">Specifies which objects have been copied.</param>
    protected FIRWindowedHighpassFilterCDBArrayNode(Node parentNode, FIRWindowedHighpassFilterCDBArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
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
         // The copy is this concrete type, so it keeps the same group membership, sub-id and
         // terminal checks.
         return new FIRWindowedHighpassFilterCDBArrayNode(newParentNode, this, copyInfo); 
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
			// The base type propagation pass is awaited before the wiring checks run.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			
			// Ensure the required and recommended terminals are connected.
			SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
			// Only L0 is required. The other nine, B0 included, are recommended, which is
			// identical to the DBL array highpass node.
			SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T1"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T2"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B0"));		
		}
    #endregion

    #region OverloadGroup

    /// <summary>
    /// The overload group name for this function.
    /// </summary>
    public string OverloadGroup
    {
      // This highpass group name is not localized and is shared with the DBL array highpass node.
      // Changing only one of them splits the group.
      get { return NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FIR Windowed Highpass Filter"); }
    }

    /// <summary>
    /// The overload group subId for this function. It is recommended to use
    /// the asembly qualified name of the concreate node type as the sub-id.
    /// </summary>
    public string OverloadGroupSubId
    {
      // Type.ToString returns the namespace-qualified name with no assembly part. That makes the
      // sub-id unique per class but tied to its name and namespace.
      get { return typeof(FIRWindowedHighpassFilterCDBArrayNode).ToString(); }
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
