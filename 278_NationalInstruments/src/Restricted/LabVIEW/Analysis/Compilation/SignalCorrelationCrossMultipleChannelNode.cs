/*
 * Compiler-side node for the multiple-channel cross-correlation call. It seeds the base with a
 * source node's Target and clones itself through the protected constructor. Type propagation
 * awaits the base step, then checks seven terminals by name: two required and five recommended.
 * The overload group is shared with the single-channel and 2D-double cross-correlation nodes, and
 * each is separated by its type-based sub-id.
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
internal class SignalCorrelationCrossMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
{

/// <summary>
/// The base receives viMethodCall.Target together with the parent node and the terminal
/// information.
/// </summary>
public SignalCorrelationCrossMultipleChannelNode(NationalInstruments.Analysis.SourceModel.SignalCorrelationCrossMultipleChannelNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) : 
        base(viMethodCall.Target, parentNode, terminalInfo)
{
}
protected SignalCorrelationCrossMultipleChannelNode(Node parentNode, SignalCorrelationCrossMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : 
        base(parentNode, nodeToCopy, nodeCopyInfo)
{
}

/// <summary>
/// Returns a copy of this exact class so that its overrides survive node copying.
/// </summary>
protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
{        
    return new SignalCorrelationCrossMultipleChannelNode(newParentNode, this, copyInfo);
}

#region Type propagation
    #region Instance prototype
public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
{
    await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
// After the awaited base call, L0 and L1 are both sent to the required check. L2, L3, R0, R4 and
// L4 are recommended; this is the same set as the 2D node, in a different order.
SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L1"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));


}
    #endregion
#endregion Type Propagation
public string OverloadGroup
{
    get
    {
        return "NI:Analysis:Signal Processing:SignalCorrelationCross".NotLocalized();
    }
}

/// <summary>
/// The sub-id is the namespace-qualified name ending in
/// "SignalCorrelationCrossMultipleChannelNode", and it is what distinguishes this node within the
/// shared group.
/// </summary>
public string OverloadGroupSubId
{
    get
    {
        return typeof(SignalCorrelationCrossMultipleChannelNode).ToString();
    }
}

/// <summary>
/// Left at its null default by this class.
/// </summary>
public Node OriginalNode { get; set; }


}
}
