/*
 * Compiler-side node for the single-channel cross-correlation call, identical in shape to the
 * multiple-channel class. The base is constructed from the source node's Target, and copies come
 * from the protected constructor. Type propagation awaits the base step and then checks seven
 * named terminals, two of them as required. It shares its overload group with the other two
 * cross-correlation nodes and differs only by the sub-id built from its type.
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
internal class SignalCorrelationCrossSingleChannelNode : BaseAnalysisNode, IOverloadGroup
{

/// <summary>
/// Forwards the source-model node's Target, not the node itself, to BaseAnalysisNode.
/// </summary>
public SignalCorrelationCrossSingleChannelNode(NationalInstruments.Analysis.SourceModel.SignalCorrelationCrossSingleChannelNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) : 
        base(viMethodCall.Target, parentNode, terminalInfo)
{
}
protected SignalCorrelationCrossSingleChannelNode(Node parentNode, SignalCorrelationCrossSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : 
        base(parentNode, nodeToCopy, nodeCopyInfo)
{
}

/// <summary>
/// Produces a clone of this class under the new parent so the copy keeps these checks.
/// </summary>
protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
{        
    return new SignalCorrelationCrossSingleChannelNode(newParentNode, this, copyInfo);
}

#region Type propagation
    #region Instance prototype
public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
{
    await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
// The checks start once the base propagation has completed. L0 and L1 go to the required check,
// and L2, L3, R0, R4 and L4 go to the recommended one.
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
/// The value is
/// "NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.SignalCorrelationCrossSingleChannelNode",
/// distinct from both sibling cross-correlation sub-ids.
/// </summary>
public string OverloadGroupSubId
{
    get
    {
        return typeof(SignalCorrelationCrossSingleChannelNode).ToString();
    }
}

/// <summary>
/// Null unless assigned from outside; nothing here touches it.
/// </summary>
public Node OriginalNode { get; set; }


}
}
