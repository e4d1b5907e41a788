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
  /// Compiler-side node for the DBL array overload of the FIR windowed highpass filter. It is
  /// grouped with the other highpass node by name and told apart from it by sub-id.
  /// </summary>
  internal class FIRWindowedHighpassFilterDBLArrayNode : BaseAnalysisNode, IOverloadGroup
  {
     
    #region Constructors
    
    /// <summary>
    /// Initializes a new instance of the <see cref="FIRWindowedHighpassFilterDBLArrayNode"/> class.
    /// </summary>
    /// <param name="viMethodCall">A representation of information associated
    ///    with the method call element that the node represents.</param>
    /// <param name="parentNode">Parent block diagram for the node.</param>
    /// <param name="terminalInfo">Terminal information (such as type and context-help text) of the node.</param>
    public FIRWindowedHighpassFilterDBLArrayNode(NationalInstruments.Analysis.SourceModel.FIRWindowedHighpassFilterDBLArrayNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) :
      base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="FIRWindowedHighpassFilterDBLArrayNode"/> class.
    /// Called when creating a copy of the given node.
    /// </summary>
    /// <param name="parentNode">The node that is a parent of this copy.</param>
    /// <param name="nodeToCopy">The node to copy.</param>
    /// <param name="nodeCopyInfo">Specifies which objects have been copied.</param>
    protected FIRWindowedHighpassFilterDBLArrayNode(Node parentNode, FIRWindowedHighpassFilterDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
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
         // Copying as this concrete type keeps the highpass group name, the sub-id and the
         // terminal checks on the copy.
         return new FIRWindowedHighpassFilterDBLArrayNode(newParentNode, this, copyInfo); 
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
			// The base propagation pass finishes before the wiring checks, so the checks run
			// against the node in its post-propagation state.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			
			// Ensure the required and recommended terminals are connected.
			SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
			// L0 is required and the following nine terminals, including B0, are recommended. This
			// is the same list as the DBL array and CDB lowpass overloads.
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
      // This is the highpass group name, not the lowpass one. It is not localized and must match
      // the CDB array highpass node exactly for the two to stay in one group.
      get { return NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FIR Windowed Highpass Filter"); }
    }

    /// <summary>
    /// The overload group subId for this function. It is recommended to use
    /// the asembly qualified name of the concreate node type as the sub-id.
    /// </summary>
    public string OverloadGroupSubId
    {
      // The namespace-qualified type name from Type.ToString serves as the sub-id. It is distinct
      // from the other highpass node but changes on rename or move.
      get { return typeof(FIRWindowedHighpassFilterDBLArrayNode).ToString(); }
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
