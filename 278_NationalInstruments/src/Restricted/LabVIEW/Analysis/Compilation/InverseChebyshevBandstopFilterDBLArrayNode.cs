/*
 * Exposes a source-model inverse Chebyshev bandstop call on DBL arrays as a compiler node in an
 * overload group. The public constructor uses only the call's target, and copies go through the
 * protected constructor so they keep this type. Type propagation finishes the base pass, then puts
 * L0 through the required check and nine other terminals through the recommended check.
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
internal class InverseChebyshevBandstopFilterDBLArrayNode : BaseAnalysisNode, IOverloadGroup
{
    /// <summary>
    /// The source-model call is cast to MethodCall so that its Target can be passed to the base
    /// constructor, and nothing else from the call is used.
    /// </summary>
    public InverseChebyshevBandstopFilterDBLArrayNode(NationalInstruments.Analysis.SourceModel.InverseChebyshevBandstopFilterDBLArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(((MethodCall)viMethodCall).Target, parentNode, terminalInfo)
    { }

    protected InverseChebyshevBandstopFilterDBLArrayNode(Node parentNode, InverseChebyshevBandstopFilterDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
        : base(parentNode, nodeToCopy, nodeCopyInfo)
    {
    } 

    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        // Because the copy is created by this class, it keeps the same concrete type, so it runs
        // the same checks and reports the same overload identifiers.
        return new InverseChebyshevBandstopFilterDBLArrayNode(newParentNode, this, copyInfo);
    }

    public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
        // Waiting for the base pass means no terminal is checked until base propagation has
        // completed.
        await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

        // L0 is the one required terminal, and each of the nine that follow is only recommended.
        SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
        // B0 is part of the recommended set here.
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B2"));
    }
		public string OverloadGroup
	{
	    get
	    {
            // This is the same key as the other two bandstop nodes use, so they join one group,
            // and OverloadGroupSubId distinguishes them.
            return "NI:Analysis:Signal Processing:Inverse Chebyshev Bandstop Filter".NotLocalized();
        }
    }
    /// <summary>
    /// Used by the OverloadGroup infrastructure.
    /// </summary>
    public string OverloadGroupSubId
    {
        get
        {
            // This yields the full name
            // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.InverseChebyshevBandstopFilterDBLArrayNode.
            return typeof(InverseChebyshevBandstopFilterDBLArrayNode).ToString();
        }
    }
	/// <summary>
    /// Used by the overload group infrastructure.
    /// </summary>
    public Node OriginalNode { get; set; }
}}
