/*
 * Turns a source-model inverse Chebyshev bandpass call for multiple channels into a compiler node
 * that is a member of an overload group. It is created from the call's target and copied through
 * its protected constructor, which keeps the concrete type. Once the base type propagation has
 * completed, L0 is checked as required and eight other terminals as recommended.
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
internal class InverseChebyshevBandpassFilterMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
{
    /// <summary>
    /// The cast to MethodCall gives access to Target, which is the only part of the source-model
    /// call that is handed to the base constructor.
    /// </summary>
    public InverseChebyshevBandpassFilterMultipleChannelNode(NationalInstruments.Analysis.SourceModel.InverseChebyshevBandpassFilterMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(((MethodCall)viMethodCall).Target, parentNode, terminalInfo)
    { }

    protected InverseChebyshevBandpassFilterMultipleChannelNode(Node parentNode, InverseChebyshevBandpassFilterMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
        : base(parentNode, nodeToCopy, nodeCopyInfo)
    {
    } 

    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        // Building the copy with this class's constructor means the copied node keeps these
        // terminal checks and overload identifiers.
        return new InverseChebyshevBandpassFilterMultipleChannelNode(newParentNode, this, copyInfo);
    }

    public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
        // The base propagation completes before any terminal check runs, because it is awaited
        // first.
        await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

        // L0 is the only terminal held to the required check, and the eight listed after it get
        // the recommended check.
        SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
        // There is no B0 check in this list, unlike the 2D DBL array bandpass node.
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B2"));
    }
		public string OverloadGroup
	{
	    get
	    {
            // This group key is identical in all three bandpass nodes, so membership is decided
            // here and identity within the group by OverloadGroupSubId.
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
            // This returns the full type name, for example
            // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.InverseChebyshevBandpassFilterMultipleChannelNode.
            return typeof(InverseChebyshevBandpassFilterMultipleChannelNode).ToString();
        }
    }
	/// <summary>
    /// Used by the overload group infrastructure.
    /// </summary>
    public Node OriginalNode { get; set; }
}}
