/*
 * Compiler node for the complex-array bandpass call, built from the source call's Target and
 * cloned through CopyNodeInto. It joins the same overload group as the other bandpass nodes and
 * differs from them only in its type name. Its terminal checks match the 2D array variant in both
 * set and order. Base type propagation must finish before they run.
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
internal class BesselBandpassFilterCDBArrayNode : BaseAnalysisNode, IOverloadGroup
{
    /// <summary>
    /// Passes viMethodCall.Target rather than the call itself to the base; dereferencing a null
    /// viMethodCall here throws.
    /// </summary>
    public BesselBandpassFilterCDBArrayNode
    (
        NationalInstruments.Analysis.SourceModel.BesselBandpassFilterCDBArrayNode viMethodCall,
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

    protected BesselBandpassFilterCDBArrayNode(Node parentNode, BesselBandpassFilterCDBArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
        : base(parentNode, nodeToCopy, nodeCopyInfo)
    {
    }

    /// <summary>
    /// Constructing this exact type keeps OverloadGroupSubId and the terminal checks unchanged on
    /// the clone.
    /// </summary>
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        return new BesselBandpassFilterCDBArrayNode(newParentNode, this, copyInfo);
    }

    public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
        await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
        // A missing L0 goes through the required check; each later terminal goes through the
        // recommended one. So nine terminals are tested in all.
        SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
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
            // typeof(...).ToString() gives the namespace-qualified name ending in
            // BesselBandpassFilterCDBNodeArrayNode's own class name,
            // BesselBandpassFilterCDBArrayNode.
            return typeof(BesselBandpassFilterCDBArrayNode).ToString();
        }
    }

    /// <summary>
    /// Nothing in this class, including the copy constructor, assigns it; it is set from outside.
    /// </summary>
    public Node OriginalNode { get; set; }
}
}
