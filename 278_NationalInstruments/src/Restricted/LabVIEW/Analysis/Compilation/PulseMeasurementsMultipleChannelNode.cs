/*
 * Compiler-side node for the multiple-channel pulse-measurements call. A source-model node's
 * Target seeds the base, and CopyNodeInto clones the node under a new parent through the protected
 * constructor. Type propagation awaits the base step and then checks the connection of eleven
 * terminals by name. It shares its overload group string with PulseMeasurementsSingleChannelNode
 * and differs from it only by its type-based sub-id.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.Dfir;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using VIA = NationalInstruments.Analysis;
using Node = NationalInstruments.Dfir.Node;


namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
internal class PulseMeasurementsMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
{

/// <summary>
/// The base constructor gets the Target of the source-model call, plus the parent and terminal
/// information.
/// </summary>
public PulseMeasurementsMultipleChannelNode(NationalInstruments.Analysis.SourceModel.PulseMeasurementsMultipleChannelNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) : 
        base(viMethodCall.Target, parentNode, terminalInfo)
{
}
protected PulseMeasurementsMultipleChannelNode(Node parentNode, PulseMeasurementsMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : 
        base(parentNode, nodeToCopy, nodeCopyInfo)
{
}

/// <summary>
/// Copies must stay this type so that the pulse terminal checks and overload group carry over to
/// the clone.
/// </summary>
protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
{        
    return new PulseMeasurementsMultipleChannelNode(newParentNode, this, copyInfo);
}

#region Type propagation
    #region Instance prototype
public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
{
    await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
// The checks run after the awaited base call. L0 alone is required; the other ten are recommended,
// and unlike the limit-testing nodes this set includes L3 and B1 but not T2 or B0.
SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R1"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R2"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B1"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B2"));


}
    #endregion
#endregion Type Propagation
public string OverloadGroup
{
    get
    {
        return "NI:Analysis:Signal Processing:Pulse Measurements".NotLocalized();
    }
}

/// <summary>
/// The full type name returned here, ending in "PulseMeasurementsMultipleChannelNode", separates
/// this node from the single-channel one inside the shared group.
/// </summary>
public string OverloadGroupSubId
{
    get
    {
        return typeof(PulseMeasurementsMultipleChannelNode).ToString();
    }
}

/// <summary>
/// Null by default; no member of this class sets or reads it.
/// </summary>
public Node OriginalNode { get; set; }


}
}
