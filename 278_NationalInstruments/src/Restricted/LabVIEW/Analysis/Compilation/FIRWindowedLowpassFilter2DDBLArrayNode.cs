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
  /// Compiler-side node for the 2D DBL array overload of the FIR windowed lowpass filter. It shares
  /// its group name with the other lowpass nodes and differs from them only by sub-id.
  /// </summary>
  internal class FIRWindowedLowpassFilter2DDBLArrayNode : BaseAnalysisNode, IOverloadGroup
  {
     
    #region Constructors
    
    /// <summary>
    /// Initializes a new instance of the <see cref="FIRWindowedLowpassFilter2DDBLArrayNode"/> class.
    /// </summary>
    /// <param name="viMethodCall">A representation of information associated
    ///    with the method call element that the node represents.</param>
    /// <param name="parentNode">Parent block diagram for the node.</param>
    /// <param name="terminalInfo">Terminal information (such as type and context-help text) of the node.</param>
    public FIRWindowedLowpassFilter2DDBLArrayNode(NationalInstruments.Analysis.SourceModel.FIRWindowedLowpassFilter2DDBLArrayNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) :
      base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="FIRWindowedLowpassFilter2DDBLArrayNode"/> class.
    /// Called when creating a copy of the given node.
    /// </summary>
    /// <param name="parentNode">The node that is a parent of this copy.</param>
    /// <param name="nodeToCopy">The node to copy.</param>
    /// <param name="nodeCopyInfo">Specifies which objects have been copied.</param>
    protected FIRWindowedLowpassFilter2DDBLArrayNode(Node parentNode, FIRWindowedLowpassFilter2DDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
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
         // Building the copy as this concrete type keeps its sub-id and its set of terminal
         // checks. A copy of the base type would lose both.
         return new FIRWindowedLowpassFilter2DDBLArrayNode(newParentNode, this, copyInfo); 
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
			// Awaiting the base pass first means the wiring checks below run after the base class
			// has finished its own type propagation for this node.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			
			// Ensure the required and recommended terminals are connected.
			SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
			// L0 alone is required. The remaining nine, ending with B0, are only recommended. This
			// list matches the CDB lowpass overload and both highpass overloads.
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
      // This string is the same across all lowpass overloads and is marked not localized. Changing
      // it here alone would take this overload out of the shared group.
      get { return NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FIR Windowed Lowpass Filter"); }
    }

    /// <summary>
    /// The overload group subId for this function. It is recommended to use
    /// the asembly qualified name of the concreate node type as the sub-id.
    /// </summary>
    public string OverloadGroupSubId
    {
      // Type.ToString returns the namespace-qualified name, not the assembly-qualified one. The
      // sub-id therefore follows the class name and namespace and changes if either is renamed.
      get { return typeof(FIRWindowedLowpassFilter2DDBLArrayNode).ToString(); }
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
