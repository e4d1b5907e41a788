/*
 * Represents a source-model inverse Chebyshev bandpass call on 2D DBL arrays as a compiler node
 * that belongs to an overload group. The public constructor builds the node from the call's
 * target. CopyNodeInto goes through the protected constructor so that copies keep this type. Type
 * propagation awaits the base pass, then checks L0 as required and nine other terminals as
 * recommended.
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
internal class InverseChebyshevBandpassFilter2DDBLArrayNode : BaseAnalysisNode, IOverloadGroup
{
    /// <summary>
    /// Only the Target of the source-model call reaches the base class, and the explicit cast to
    /// MethodCall is what exposes that member.
    /// </summary>
    public InverseChebyshevBandpassFilter2DDBLArrayNode(NationalInstruments.Analysis.SourceModel.InverseChebyshevBandpassFilter2DDBLArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(((MethodCall)viMethodCall).Target, parentNode, terminalInfo)
    { }

    protected InverseChebyshevBandpassFilter2DDBLArrayNode(Node parentNode, InverseChebyshevBandpassFilter2DDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
        : base(parentNode, nodeToCopy, nodeCopyInfo)
    {
    } 

    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        // Because the copy is built through the protected constructor, it keeps this concrete
        // type, so it still runs these terminal checks and reports the same overload identifiers.
        return new InverseChebyshevBandpassFilter2DDBLArrayNode(newParentNode, this, copyInfo);
    }

    public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
        // The base pass is awaited first, so no terminal is tested until base propagation has
        // finished.
        await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

        // L0 is the only terminal given the required check, and each terminal listed after it gets
        // the recommended check.
        SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
        // B0 is checked here, but the single-channel and multiple-channel bandpass nodes leave it
        // out.
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B2"));
    }
		public string OverloadGroup
	{
	    get
	    {
            // All three bandpass nodes return this same string, so they share one group and are
            // told apart only by OverloadGroupSubId.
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
            // Type.ToString yields the namespace-qualified name, here
            // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.InverseChebyshevBandpassFilter2DDBLArrayNode.
            return typeof(InverseChebyshevBandpassFilter2DDBLArrayNode).ToString();
        }
    }
	/// <summary>
    /// Used by the overload group infrastructure.
    /// </summary>
    public Node OriginalNode { get; set; }
}}
