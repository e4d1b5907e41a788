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
  internal class CurveFittingExponentialDBLScalarNode : BaseAnalysisNode, IOverloadGroup
  {
    /// <summary>
    /// Shared with the other exponential-fit variants so they group under one function; keep it
    /// identical across all of them.
    /// </summary>
    public string OverloadGroup => NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Math:Exponential Fit");
    /// <summary>
    /// Distinguishes this scalar variant from its siblings within the shared group.
    /// </summary>
    public string OverloadGroupSubId => typeof(CurveFittingExponentialDBLScalarNode).ToString();
    /// <summary>
    /// Not read in this class and not carried over by the copy constructor.
    /// </summary>
    public Node OriginalNode { get; set; }

    /// <summary>
    /// CurveFittingExponentialDBLScalarNode node constructor
    /// </summary>
    public CurveFittingExponentialDBLScalarNode(NationalInstruments.Analysis.SourceModel.CurveFittingExponentialDBLScalarNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }

    /// <summary>
    /// CurveFittingExponentialDBLScalarNode node copy constructor
    /// </summary>
    /// <param name="parentNode">The parent node for the new node</param>
    /// <param name="nodeToCopy">The node instance to copy from</param>
    protected CurveFittingExponentialDBLScalarNode(Node parentNode, CurveFittingExponentialDBLScalarNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, (BaseAnalysisNode)nodeToCopy, nodeCopyInfo)
    {
    }

    /// <summary>
    /// Copies this node into a new instance
    /// </summary>
    /// <param name="newParentNode">The new parent node for the new instance</param>
    /// <returns>New node instance</returns>
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      // Must create this exact type so the copy keeps its overload group and sub id.
      return new CurveFittingExponentialDBLScalarNode(newParentNode, this, copyInfo);
    }

    /// <summary>
    /// CurveFittingExponentialDBLScalarNode type propagate the intent of the node
    /// </summary>
    public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor,
      CompileCancellationToken cancellationToken)
    {
      // Base propagation must finish before terminal connections are tested.
      await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
      // Like the array variant, L0 and L1 are required here.
      this.GetTerminalByName("L0").TestRequiredTerminalConnected();
      this.GetTerminalByName("L1").TestRequiredTerminalConnected();
      // This variant has no L2, R3, B0 or B1 terminal but adds T0, so its list differs from the
      // array variant and must not be copied from it.
      this.GetTerminalByName("L3").TestRecommendedTerminalConnected();
      this.GetTerminalByName("T0").TestRecommendedTerminalConnected();
      this.GetTerminalByName("R0").TestRecommendedTerminalConnected();
      this.GetTerminalByName("R1").TestRecommendedTerminalConnected();
      this.GetTerminalByName("R2").TestRecommendedTerminalConnected();
      this.GetTerminalByName("L4").TestRecommendedTerminalConnected();
      this.GetTerminalByName("R4").TestRecommendedTerminalConnected();
      this.GetTerminalByName("B2").TestRecommendedTerminalConnected();
    }
  }
}
