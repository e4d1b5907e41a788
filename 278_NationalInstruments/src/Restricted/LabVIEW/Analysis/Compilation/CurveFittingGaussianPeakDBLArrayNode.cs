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
  /// Dataflow Intermediate Representation Node which represents the code behind the Gaussian Peak Fit.vi built-in VI
  /// </summary>
  internal class CurveFittingGaussianPeakDBLArrayNode : BaseAnalysisNode, IOverloadGroup
  {
    /// <summary>
    /// Gaussian peak variants share this group string, which is separate from the exponential
    /// group; keep it identical across them.
    /// </summary>
    public string OverloadGroup => NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Math:Gaussian Peak Fit");
    /// <summary>
    /// Type name keeps this array variant distinct inside the Gaussian group.
    /// </summary>
    public string OverloadGroupSubId => typeof(CurveFittingGaussianPeakDBLArrayNode).ToString();
    /// <summary>
    /// Not read here and not carried over by the copy constructor.
    /// </summary>
    public Node OriginalNode { get; set; }

    /// <summary>
    /// CurveFittingGaussianPeakDBLArrayNode node constructor
    /// </summary>
    public CurveFittingGaussianPeakDBLArrayNode(NationalInstruments.Analysis.SourceModel.CurveFittingGaussianPeakDBLArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }

    /// <summary>
    /// CurveFittingGaussianPeakDBLArrayNode node copy constructor
    /// </summary>
    /// <param name="parentNode">The parent node for the new node</param>
    /// <param name="nodeToCopy">The node instance to copy from</param>
    protected CurveFittingGaussianPeakDBLArrayNode(Node parentNode, CurveFittingGaussianPeakDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, (BaseAnalysisNode)nodeToCopy, nodeCopyInfo)
    {
    }

    /// <summary>
    /// Copies this node into a new instance
    /// </summary>
    /// <param name="newParentNode">The new parent node for the new instance</param>
    /// <returns>New node instance</returns>
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      // Must build this exact type so the copy keeps its group and sub id.
      return new CurveFittingGaussianPeakDBLArrayNode(newParentNode, this, copyInfo);
    }

    /// <summary>
    /// CurveFittingGaussianPeakDBLArrayNode type propagate the intent of the node
    /// </summary>
    public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor,
      CompileCancellationToken cancellationToken)
    {
      // Base propagation runs before any terminal connection test.
      await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
      // L0 and L1 are required; the rest are only recommended.
      this.GetTerminalByName("L0").TestRequiredTerminalConnected();
      this.GetTerminalByName("L1").TestRequiredTerminalConnected();
      this.GetTerminalByName("L2").TestRecommendedTerminalConnected();
      this.GetTerminalByName("L3").TestRecommendedTerminalConnected();
      // T1 and T2 have no counterpart in the exponential array variant, so its list is not
      // interchangeable with this one.
      this.GetTerminalByName("T1").TestRecommendedTerminalConnected();
      this.GetTerminalByName("R0").TestRecommendedTerminalConnected();
      this.GetTerminalByName("R1").TestRecommendedTerminalConnected();
      this.GetTerminalByName("R2").TestRecommendedTerminalConnected();
      this.GetTerminalByName("R3").TestRecommendedTerminalConnected();
      this.GetTerminalByName("B0").TestRecommendedTerminalConnected();
      this.GetTerminalByName("B1").TestRecommendedTerminalConnected();
      this.GetTerminalByName("L4").TestRecommendedTerminalConnected();
      this.GetTerminalByName("T2").TestRecommendedTerminalConnected();
      this.GetTerminalByName("R4").TestRecommendedTerminalConnected();
      this.GetTerminalByName("B2").TestRecommendedTerminalConnected();
    }
  }
}
