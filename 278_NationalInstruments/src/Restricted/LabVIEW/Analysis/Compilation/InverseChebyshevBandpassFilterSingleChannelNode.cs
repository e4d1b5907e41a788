/*
 * Maps a single-channel inverse Chebyshev bandpass call from the source model onto a compiler node
 * that joins an overload group. Construction uses only the call's target, and copies are made
 * through the protected constructor so they stay this type. During type propagation, the base step
 * runs to completion before L0 gets a required check and eight more terminals get recommended
 * checks.
 */
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Analysis.SourceModel;
using Node = NationalInstruments.Dfir.Node;
using MethodCall = NationalInstruments.SourceModel.MethodCall;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
internal class InverseChebyshevBandpassFilterSingleChannelNode : BaseAnalysisNode, IOverloadGroup
{
    /// <summary>
    /// Only the Target of the call is forwarded to the base class, and the MethodCall cast makes
    /// that property reachable.
    /// </summary>
    public InverseChebyshevBandpassFilterSingleChannelNode(NationalInstruments.Analysis.SourceModel.InverseChebyshevBandpassFilterSingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(((MethodCall)viMethodCall).Target, parentNode, terminalInfo)
    { }

    protected InverseChebyshevBandpassFilterSingleChannelNode(Node parentNode, InverseChebyshevBandpassFilterSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
        : base(parentNode, nodeToCopy, nodeCopyInfo)
    {
    } 

    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        // The copy is made with the protected constructor, so it keeps this concrete type,
        // together with its terminal checks and group identifiers.
        return new InverseChebyshevBandpassFilterSingleChannelNode(newParentNode, this, copyInfo);
    }

    public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
        // Awaiting the base pass first means the checks below only look at terminals after base
        // propagation is done.
        await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

        // Of all the terminals checked, only L0 is required, and every other one in the list is
        // recommended.
        SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
        // B0 is not checked in this list, which matches the multiple-channel bandpass node.
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B2"));
    }
	public string OverloadGroup
	{
	    get
	    {
            // This string is shared with the other two bandpass nodes, so it places them in one
            // group, and OverloadGroupSubId tells them apart.
            return "NI:Analysis:Signal Processing:Inverse Chebyshev Bandpass Filter".NotLocalized();
        }
    }
    /// <summary>
    /// Used by the OverloadGroup infrastructure.
    /// </summary>
    public string OverloadGroupSubId
    {
        get
        {
            // This gives the namespace-qualified class name, such as
            // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.InverseChebyshevBandpassFilterSingleChannelNode.
            return typeof(InverseChebyshevBandpassFilterSingleChannelNode).ToString();
        }
    }
	/// <summary>
    /// Used by the overload group infrastructure.
    /// </summary>
    public Node OriginalNode { get; set; }
}}
