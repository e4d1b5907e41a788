/*
 * Compiler node for the single-channel bandpass call in the shared Bessel bandpass overload group.
 * It is made from the source call's Target and cloned via CopyNodeInto. Type propagation awaits
 * the base and then checks eight terminals. Unlike the other bandpass nodes, it has no B0 check.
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
internal class BesselBandpassFilterSingleChannelNode : BaseAnalysisNode, IOverloadGroup
{
    /// <summary>
    /// Only viMethodCall.Target is forwarded; a null viMethodCall throws before the base
    /// constructor runs.
    /// </summary>
    public BesselBandpassFilterSingleChannelNode
    (
        NationalInstruments.Analysis.SourceModel.BesselBandpassFilterSingleChannelNode viMethodCall,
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

    protected BesselBandpassFilterSingleChannelNode(Node parentNode, BesselBandpassFilterSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
        : base(parentNode, nodeToCopy, nodeCopyInfo)
    {
    }

    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        // Keeping this concrete type on the clone preserves the eight-terminal check set and the
        // sub-identifier.
        return new BesselBandpassFilterSingleChannelNode(newParentNode, this, copyInfo);
    }

    public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
        await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
        // L0 is required; L1 to L4, T0, R0 and R4 are recommended. B0 is not tested here.
        SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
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
            return "NI:Analysis:Signal Processing:Bessel Bandpass Filter".NotLocalized();
        }
    }

    public string OverloadGroupSubId
    {
        get
        {
            // Full type name, e.g.
            // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.BesselBandpassFilterSingleChannelNode,
            // which keeps it distinct within the shared group.
            return typeof(BesselBandpassFilterSingleChannelNode).ToString();
        }
    }

    /// <summary>
    /// Set from outside only; the copy constructor does not assign it.
    /// </summary>
    public Node OriginalNode { get; set; }
}
}
