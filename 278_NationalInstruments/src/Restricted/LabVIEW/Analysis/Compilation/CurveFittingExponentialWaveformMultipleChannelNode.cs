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
  internal class CurveFittingExponentialWaveformMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
  {
    /// <summary>
    /// Must match the other exponential-fit variants exactly for grouping.
    /// </summary>
    public string OverloadGroup => NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Math:Exponential Fit");
    /// <summary>
    /// Type name separates this multiple-channel variant from the single-channel one, whose
    /// terminal checks are otherwise identical.
    /// </summary>
    public string OverloadGroupSubId => typeof(CurveFittingExponentialWaveformMultipleChannelNode).ToString();
    /// <summary>
    /// Not read here; the copy does not set it.
    /// </summary>
    public Node OriginalNode { get; set; }

    /// <summary>
    /// CurveFittingExponentialWaveformMultipleChannelNode node constructor
    /// </summary>
    public CurveFittingExponentialWaveformMultipleChannelNode(NationalInstruments.Analysis.SourceModel.CurveFittingExponentialWaveformMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }

    /// <summary>
    /// CurveFittingExponentialWaveformMultipleChannelNode node copy constructor
    /// </summary>
    /// <param name="parentNode">The parent node for the new node</param>
    /// <param name="nodeToCopy">The node instance to copy from</param>
    protected CurveFittingExponentialWaveformMultipleChannelNode(Node parentNode, CurveFittingExponentialWaveformMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, (BaseAnalysisNode)nodeToCopy, nodeCopyInfo)
    {
    }

    /// <summary>
    /// Copies this node into a new instance
    /// </summary>
    /// <param name="newParentNode">The new parent node for the new instance</param>
    /// <returns>New node instance</returns>
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      // Copy must be this concrete type to keep its overload identity.
      return new CurveFittingExponentialWaveformMultipleChannelNode(newParentNode, this, copyInfo);
    }

    /// <summary>
    /// CurveFittingExponentialWaveformMultipleChannelNode type propagate the intent of the node
    /// </summary>
    public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor,
      CompileCancellationToken cancellationToken)
    {
      // Terminal checks depend on base propagation having run first.
      await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
      // Only L0 is required; its checks are the same as the single-channel waveform variant's, so
      // a change to one likely applies to both.
      this.GetTerminalByName("L0").TestRequiredTerminalConnected();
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
