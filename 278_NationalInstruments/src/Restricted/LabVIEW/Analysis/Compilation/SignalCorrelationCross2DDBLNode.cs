/*
 * Compiler-side node for the two-dimensional double variant of the cross-correlation call. It is
 * built from a source-model node's Target and copied through the protected constructor. Type
 * propagation awaits the base step and then checks seven named terminals, of which two are
 * required. Its overload group is the same string as the single- and multiple-channel
 * cross-correlation nodes, with the type-based sub-id keeping it distinct.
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
internal class SignalCorrelationCross2DDBLNode : BaseAnalysisNode, IOverloadGroup
{

/// <summary>
/// Only the Target of the source-model node is forwarded to the base.
/// </summary>
public SignalCorrelationCross2DDBLNode(NationalInstruments.Analysis.SourceModel.SignalCorrelationCross2DDBLNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) : 
        base(viMethodCall.Target, parentNode, terminalInfo)
{
}
protected SignalCorrelationCross2DDBLNode(Node parentNode, SignalCorrelationCross2DDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : 
        base(parentNode, nodeToCopy, nodeCopyInfo)
{
}

/// <summary>
/// The clone must be this class, or the cross-correlation checks and overload identity would not
/// apply to it.
/// </summary>
protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
{        
    return new SignalCorrelationCross2DDBLNode(newParentNode, this, copyInfo);
}

#region Type propagation
    #region Instance prototype
public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
{
    await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
// Unlike the other analysis nodes, two terminals, L0 and L1, are required here. L2, L3, L4, R0 and
// R4 are only recommended, and all checks run after the awaited base propagation.
SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L1"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));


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
/// Type.ToString yields a full name ending in "SignalCorrelationCross2DDBLNode", one of three
/// sub-ids under the same cross-correlation group.
/// </summary>
public string OverloadGroupSubId
{
    get
    {
        return typeof(SignalCorrelationCross2DDBLNode).ToString();
    }
}

/// <summary>
/// Defaults to null; this class neither reads nor writes it.
/// </summary>
public Node OriginalNode { get; set; }


}
}
