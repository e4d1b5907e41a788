/*
 * Compiler-side node for the single-channel pulse-measurements call, matching the multiple-channel
 * class in every member. The base is built from the source node's Target, and CopyNodeInto
 * produces a same-typed clone via the protected constructor. After awaiting the base type
 * propagation it checks eleven named terminals, of which one is required. Its overload group
 * equals the multiple-channel node's, and the type-derived sub-id tells them apart.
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
internal class PulseMeasurementsSingleChannelNode : BaseAnalysisNode, IOverloadGroup
{

/// <summary>
/// Passes viMethodCall.Target on to BaseAnalysisNode instead of the source-model node.
/// </summary>
public PulseMeasurementsSingleChannelNode(NationalInstruments.Analysis.SourceModel.PulseMeasurementsSingleChannelNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) : 
        base(viMethodCall.Target, parentNode, terminalInfo)
{
}
protected PulseMeasurementsSingleChannelNode(Node parentNode, PulseMeasurementsSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : 
        base(parentNode, nodeToCopy, nodeCopyInfo)
{
}

/// <summary>
/// Builds a fresh node of this class from this instance so the override set survives copying.
/// </summary>
protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
{        
    return new PulseMeasurementsSingleChannelNode(newParentNode, this, copyInfo);
}

#region Type propagation
    #region Instance prototype
public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
{
    await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
// Base propagation is awaited before checking. L0 goes to the required check, and L1, L2, L3, R0,
// R1, R2, B1, L4, R4 and B2 go to the recommended check.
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
/// It evaluates to
/// "NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PulseMeasurementsSingleChannelNode",
/// which is unique among the classes sharing the pulse group string.
/// </summary>
public string OverloadGroupSubId
{
    get
    {
        return typeof(PulseMeasurementsSingleChannelNode).ToString();
    }
}

/// <summary>
/// Auto-property left null by this class.
/// </summary>
public Node OriginalNode { get; set; }


}
}
