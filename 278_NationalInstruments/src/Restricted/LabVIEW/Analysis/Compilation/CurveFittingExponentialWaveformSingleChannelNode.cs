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
  internal class CurveFittingExponentialWaveformSingleChannelNode : BaseAnalysisNode, IOverloadGroup
  {
    /// <summary>
    /// Same group string as the other exponential-fit variants; they must stay identical to remain
    /// one function.
    /// </summary>
    public string OverloadGroup => NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Math:Exponential Fit");
    /// <summary>
    /// Unique per variant through its type name.
    /// </summary>
    public string OverloadGroupSubId => typeof(CurveFittingExponentialWaveformSingleChannelNode).ToString();
    /// <summary>
    /// Not read here and not copied to new instances.
    /// </summary>
    public Node OriginalNode { get; set; }

    /// <summary>
    /// CurveFittingExponentialWaveformSingleChannelNode node constructor
    /// </summary>
    public CurveFittingExponentialWaveformSingleChannelNode(NationalInstruments.Analysis.SourceModel.CurveFittingExponentialWaveformSingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }

    /// <summary>
    /// CurveFittingExponentialWaveformSingleChannelNode node copy constructor
    /// </summary>
    /// <param name="parentNode">The parent node for the new node</param>
    /// <param name="nodeToCopy">The node instance to copy from</param>
    protected CurveFittingExponentialWaveformSingleChannelNode(Node parentNode, CurveFittingExponentialWaveformSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, (BaseAnalysisNode)nodeToCopy, nodeCopyInfo)
    {
    }

    /// <summary>
    /// Copies this node into a new instance
    /// </summary>
    /// <param name="newParentNode">The new parent node for the new instance</param>
    /// <returns>New node instance</returns>
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      // Keeps the concrete type so the copy stays in the same overload slot.
      return new CurveFittingExponentialWaveformSingleChannelNode(newParentNode, this, copyInfo);
    }

    /// <summary>
    /// CurveFittingExponentialWaveformSingleChannelNode type propagate the intent of the node
    /// </summary>
    public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor,
      CompileCancellationToken cancellationToken)
    {
      // Checks run only after base type propagation has completed.
      await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
      // Only L0 is required for waveform input, unlike the array and scalar variants, which also
      // require L1.
      this.GetTerminalByName("L0").TestRequiredTerminalConnected();
      // The recommended set matches the array variant's except that L1 is absent.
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
