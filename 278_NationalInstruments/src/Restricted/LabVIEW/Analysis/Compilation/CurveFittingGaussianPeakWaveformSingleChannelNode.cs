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
  internal class CurveFittingGaussianPeakWaveformSingleChannelNode : BaseAnalysisNode, IOverloadGroup
  {
    /// <summary>
    /// Same Gaussian group string as the array variant; both must match exactly.
    /// </summary>
    public string OverloadGroup => NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Math:Gaussian Peak Fit");
    /// <summary>
    /// Type name separates this waveform variant from the Gaussian array variant.
    /// </summary>
    public string OverloadGroupSubId => typeof(CurveFittingGaussianPeakWaveformSingleChannelNode).ToString();
    /// <summary>
    /// Not read here and left unset by copying.
    /// </summary>
    public Node OriginalNode { get; set; }

    /// <summary>
    /// CurveFittingGaussianPeakWaveformSingleChannelNode node constructor
    /// </summary>
    public CurveFittingGaussianPeakWaveformSingleChannelNode(NationalInstruments.Analysis.SourceModel.CurveFittingGaussianPeakWaveformSingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }

    /// <summary>
    /// CurveFittingGaussianPeakWaveformSingleChannelNode node copy constructor
    /// </summary>
    /// <param name="parentNode">The parent node for the new node</param>
    /// <param name="nodeToCopy">The node instance to copy from</param>
    protected CurveFittingGaussianPeakWaveformSingleChannelNode(Node parentNode, CurveFittingGaussianPeakWaveformSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, (BaseAnalysisNode)nodeToCopy, nodeCopyInfo)
    {
    }

    /// <summary>
    /// Copies this node into a new instance
    /// </summary>
    /// <param name="newParentNode">The new parent node for the new instance</param>
    /// <returns>New node instance</returns>
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      // Preserves the concrete type on copy for correct overload resolution.
      return new CurveFittingGaussianPeakWaveformSingleChannelNode(newParentNode, this, copyInfo);
    }

    /// <summary>
    /// CurveFittingGaussianPeakWaveformSingleChannelNode type propagate the intent of the node
    /// </summary>
    public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor,
      CompileCancellationToken cancellationToken)
    {
      // Connection checks follow the completed base propagation.
      await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
      // Only L0 is required for waveform input; L1 does not appear, while the recommended list
      // otherwise matches the Gaussian array variant's, including T1 and T2.
      this.GetTerminalByName("L0").TestRequiredTerminalConnected();
      this.GetTerminalByName("L2").TestRecommendedTerminalConnected();
      this.GetTerminalByName("L3").TestRecommendedTerminalConnected();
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
