/*
 * Compiler node for the multiple-channel Bessel highpass call, following the same construction,
 * cloning and propagation pattern as the bandpass nodes. It belongs to a separate highpass
 * overload group rather than the bandpass one. After base propagation it checks seven terminals.
 * L2 and B0 are absent from that set.
 */
using System;
using NationalInstruments.Analysis;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using Source = NationalInstruments.SourceModel.Envoys;
using System.Threading.Tasks;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
internal class BesselHighpassFilterMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
{
    /// <summary>
    /// The base receives viMethodCall.Target, so viMethodCall must be non-null here.
    /// </summary>
    public BesselHighpassFilterMultipleChannelNode
    (
        NationalInstruments.Analysis.SourceModel.BesselHighpassFilterMultipleChannelNode viMethodCall,
        Node parentNode,
        PluginNodeTerminalInfo terminalInfo
    ) : base
    (
        viMethodCall.Target,
        parentNode,
        terminalInfo
    )
    {
    }

    protected BesselHighpassFilterMultipleChannelNode(Node parentNode, BesselHighpassFilterMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
        : base(parentNode, nodeToCopy, nodeCopyInfo)
    {
    }

    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        // The clone keeps this type, so its group string and terminal set stay the same.
        return new BesselHighpassFilterMultipleChannelNode(newParentNode, this, copyInfo);
    }

    public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
        await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
        // L0 alone is required; L1, L3, T0, R0, L4 and R4 are recommended.
        SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
    }

    public string OverloadGroup
    {
        get
        {
            // A different string from the bandpass nodes, so this node never shares a group with
            // them.
            return "NI:Analysis:Signal Processing:Bessel Highpass Filter".NotLocalized();
        }
    }

    public string OverloadGroupSubId
    {
        get
        {
            // Namespace-qualified class name, unique within the highpass group.
            return typeof(BesselHighpassFilterMultipleChannelNode).ToString();
        }
    }

    /// <summary>
    /// No code in this class assigns it.
    /// </summary>
    public Node OriginalNode { get; set; }
}
}
