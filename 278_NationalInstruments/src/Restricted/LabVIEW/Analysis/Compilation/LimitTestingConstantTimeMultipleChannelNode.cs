/*
 * Compiler-side node for the multiple-channel constant-time limit-testing call. It is built from a
 * source-model node's Target and duplicated through CopyNodeInto. During type propagation it first
 * awaits the base propagation, then checks whether its terminals, looked up by name, are
 * connected. It reports the same overload group as LimitTestingConstantTimeSingleChannelNode and a
 * sub-id drawn from its own type, so the two sit in one group yet stay distinguishable.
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
internal class LimitTestingConstantTimeMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
{

/// <summary>
/// Only the source node's Target reaches the base constructor, not the source node itself; the
/// terminal layout comes from terminalInfo.
/// </summary>
public LimitTestingConstantTimeMultipleChannelNode(NationalInstruments.Analysis.SourceModel.LimitTestingConstantTimeMultipleChannelNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) : 
        base(viMethodCall.Target, parentNode, terminalInfo)
{
}
protected LimitTestingConstantTimeMultipleChannelNode(Node parentNode, LimitTestingConstantTimeMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : 
        base(parentNode, nodeToCopy, nodeCopyInfo)
{
}

/// <summary>
/// This must build this exact type, because a base-typed copy would lose the terminal checks and
/// overload identity defined here.
/// </summary>
protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
{        
    return new LimitTestingConstantTimeMultipleChannelNode(newParentNode, this, copyInfo);
}

#region Type propagation
    #region Instance prototype
public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
{
    await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
// These checks run only after the awaited base propagation finishes. L0 is the single terminal
// sent to the required check; the ten that follow all go to the recommended check.
SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R1"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R2"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T2"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B2"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));


}
    #endregion
#endregion Type Propagation
public string OverloadGroup
{
    get
    {
        return "NI:Analysis:Signal Processing:Constant Limit Testing Time".NotLocalized();
    }
}

/// <summary>
/// Type.ToString gives the namespace-qualified name, for example
/// "NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.LimitTestingConstantTimeMultipleChannelNode",
/// so this differs from the single-channel sibling while OverloadGroup matches it.
/// </summary>
public string OverloadGroupSubId
{
    get
    {
        return typeof(LimitTestingConstantTimeMultipleChannelNode).ToString();
    }
}

/// <summary>
/// Starts null; nothing in this class reads or assigns it.
/// </summary>
public Node OriginalNode { get; set; }


}
}
