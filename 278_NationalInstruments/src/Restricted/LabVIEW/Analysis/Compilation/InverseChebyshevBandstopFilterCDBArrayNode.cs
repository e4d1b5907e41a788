/*
 * Wraps a source-model inverse Chebyshev bandstop call on CDB arrays as a compiler node that takes
 * part in an overload group. It is built from the call's target, and CopyNodeInto reuses the
 * protected constructor so that duplicates stay this type. After the base type propagation is
 * awaited, L0 is checked as required and nine further terminals, B0 among them, as recommended.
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
internal class InverseChebyshevBandstopFilterCDBArrayNode : BaseAnalysisNode, IOverloadGroup
{
    /// <summary>
    /// Only Target from the source-model call is passed to the base, and it is read through a
    /// MethodCall cast.
    /// </summary>
    public InverseChebyshevBandstopFilterCDBArrayNode(NationalInstruments.Analysis.SourceModel.InverseChebyshevBandstopFilterCDBArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(((MethodCall)viMethodCall).Target, parentNode, terminalInfo)
    { }

    protected InverseChebyshevBandstopFilterCDBArrayNode(Node parentNode, InverseChebyshevBandstopFilterCDBArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
        : base(parentNode, nodeToCopy, nodeCopyInfo)
    {
    } 

    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        // Copying through this class's own constructor keeps the concrete type, so the terminal
        // checks and overload identity carry over to the copy.
        return new InverseChebyshevBandstopFilterCDBArrayNode(newParentNode, this, copyInfo);
    }

    public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
        // This base step is awaited before the checks, so the checks see the result of base
        // propagation.
        await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

        // L0 alone receives the required check, and the rest of the list receives the recommended
        // one.
        SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
        // B0 is included here, as it is in the other bandstop nodes.
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B2"));
    }
		public string OverloadGroup
	{
	    get
	    {
            // The bandstop key differs from the bandpass one and is the same across the three
            // bandstop nodes, so those three form one group.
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
            // This evaluates to
            // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.InverseChebyshevBandstopFilterCDBArrayNode,
            // which separates this node from its group siblings.
            return typeof(InverseChebyshevBandstopFilterCDBArrayNode).ToString();
        }
    }
	/// <summary>
    /// Used by the overload group infrastructure.
    /// </summary>
    public Node OriginalNode { get; set; }
}}
