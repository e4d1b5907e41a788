/*
 * Compiler-side node for the single-channel constant-time limit-testing call, mirroring the
 * multiple-channel class term for term. Construction hands the source node's Target to
 * BaseAnalysisNode, and copies are made through the protected copy constructor. Type propagation
 * awaits the base step, then checks the connection of eleven named terminals. The overload group
 * string equals the multiple-channel one, and only the type-derived sub-id separates them.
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
internal class LimitTestingConstantTimeSingleChannelNode : BaseAnalysisNode, IOverloadGroup
{

/// <summary>
/// The base receives viMethodCall.Target rather than viMethodCall, together with the parent node
/// and the terminal description.
/// </summary>
public LimitTestingConstantTimeSingleChannelNode(NationalInstruments.Analysis.SourceModel.LimitTestingConstantTimeSingleChannelNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) : 
        base(viMethodCall.Target, parentNode, terminalInfo)
{
}
protected LimitTestingConstantTimeSingleChannelNode(Node parentNode, LimitTestingConstantTimeSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : 
        base(parentNode, nodeToCopy, nodeCopyInfo)
{
}

/// <summary>
/// Returns a new instance of this same class built from this node, so the copy keeps the overrides
/// below.
/// </summary>
protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
{        
    return new LimitTestingConstantTimeSingleChannelNode(newParentNode, this, copyInfo);
}

#region Type propagation
    #region Instance prototype
public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
{
    await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
// The order is base propagation first, then connection checks. Only L0 goes to the required check;
// L1, L2, R0, R1, R2, T2, B0, B2, R4 and L4 go to the recommended one.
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
/// For this class the value is
/// "NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.LimitTestingConstantTimeSingleChannelNode",
/// the full type name that Type.ToString returns.
/// </summary>
public string OverloadGroupSubId
{
    get
    {
        return typeof(LimitTestingConstantTimeSingleChannelNode).ToString();
    }
}

/// <summary>
/// Plain auto-property with a null default; this class leaves it untouched.
/// </summary>
public Node OriginalNode { get; set; }


}
}
