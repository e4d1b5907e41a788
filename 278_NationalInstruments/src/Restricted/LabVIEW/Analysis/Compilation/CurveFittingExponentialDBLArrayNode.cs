using NationalInstruments;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
  /// <summary>
  /// Dataflow Intermediate Representation Node which represents the code behind the Exponential Fit.vi built-in VI
  /// </summary>
  internal class CurveFittingExponentialDBLArrayNode : BaseAnalysisNode, IOverloadGroup
  {
    /// <summary>
    /// All four exponential-fit variants return this same string, which is what places them in one
    /// overload group under a single function; changing it in one file alone would split that
    /// variant off from the others.
    /// </summary>
    public string OverloadGroup => NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Math:Exponential Fit");
    /// <summary>
    /// The full type name keeps each variant distinct inside the shared group, so two variants must
    /// never resolve to the same type name.
    /// </summary>
    public string OverloadGroupSubId => typeof(CurveFittingExponentialDBLArrayNode).ToString();
    /// <summary>
    /// Only stored here and never read by this class; copying the node leaves it unset on the new
    /// instance.
    /// </summary>
    public Node OriginalNode { get; set; }

    /// <summary>
    /// CurveFittingExponentialDBLArrayNode node constructor
    /// </summary>
    public CurveFittingExponentialDBLArrayNode(NationalInstruments.Analysis.SourceModel.CurveFittingExponentialDBLArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }

    /// <summary>
    /// CurveFittingExponentialDBLArrayNode node copy constructor
    /// </summary>
    /// <param name="parentNode">The parent node for the new node</param>
    /// <param name="nodeToCopy">The node instance to copy from</param>
    protected CurveFittingExponentialDBLArrayNode(Node parentNode, CurveFittingExponentialDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, (BaseAnalysisNode)nodeToCopy, nodeCopyInfo)
    {
    }

    /// <summary>
    /// Copies this node into a new instance
    /// </summary>
    /// <param name="newParentNode">The new parent node for the new instance</param>
    /// <returns>New node instance</returns>
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      // Must construct this same concrete type; returning a base or sibling type would change the
      // overload group identity of the copy.
      return new CurveFittingExponentialDBLArrayNode(newParentNode, this, copyInfo);
    }

    /// <summary>
    /// CurveFittingExponentialDBLArrayNode type propagate the intent of the node
    /// </summary>
    public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor,
      CompileCancellationToken cancellationToken)
    {
      // The base propagation runs first so terminal types are in place before the connection
      // checks below read them.
      await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
      // L0 and L1 are the only required inputs for the array variant; every other terminal checked
      // below is only recommended.
      this.GetTerminalByName("L0").TestRequiredTerminalConnected();
      this.GetTerminalByName("L1").TestRequiredTerminalConnected();
      // Terminal names must match those defined for this variant, since each lookup is by exact
      // name string.
      this.GetTerminalByName("L2").TestRecommendedTerminalConnected();
      this.GetTerminalByName("L3").TestRecommendedTerminalConnected();
      this.GetTerminalByName("R0").TestRecommendedTerminalConnected();
      this.GetTerminalByName("R1").TestRecommendedTerminalConnected();
      this.GetTerminalByName("R2").TestRecommendedTerminalConnected();
      this.GetTerminalByName("R3").TestRecommendedTerminalConnected();
      this.GetTerminalByName("B0").TestRecommendedTerminalConnected();
      this.GetTerminalByName("B1").TestRecommendedTerminalConnected();
      this.GetTerminalByName("L4").TestRecommendedTerminalConnected();
      this.GetTerminalByName("R4").TestRecommendedTerminalConnected();
      this.GetTerminalByName("B2").TestRecommendedTerminalConnected();
    }
  }
}
