/*
 * Represents a source-model inverse Chebyshev bandstop call on a DBL input as a compiler node that
 * belongs to an overload group. It is constructed from the call's target and duplicated through
 * its protected constructor, which keeps the concrete type for copies. Type propagation awaits the
 * base step, then checks L0 as required and nine more terminals, B0 included, as recommended.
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
internal class InverseChebyshevBandstopFilterDBLNode : BaseAnalysisNode, IOverloadGroup
{
    /// <summary>
    /// Target is the only part of the call handed to the base class, and the MethodCall cast is
    /// what reaches it.
    /// </summary>
    public InverseChebyshevBandstopFilterDBLNode(NationalInstruments.Analysis.SourceModel.InverseChebyshevBandstopFilterDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(((MethodCall)viMethodCall).Target, parentNode, terminalInfo)
    { }

    protected InverseChebyshevBandstopFilterDBLNode(Node parentNode, InverseChebyshevBandstopFilterDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
        : base(parentNode, nodeToCopy, nodeCopyInfo)
    {
    } 

    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        // Creating the copy through this class's constructor keeps its type, and with it these
        // terminal checks and group identifiers.
        return new InverseChebyshevBandstopFilterDBLNode(newParentNode, this, copyInfo);
    }

    public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
        // Every terminal check below runs only after this awaited base pass has completed.
        await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

        // L0 is the only terminal under the required check, and all the others listed are
        // recommended.
        SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
        // B0 is checked here, as it is in the CDB array and DBL array bandstop nodes.
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B2"));
    }
		public string OverloadGroup
	{
	    get
	    {
            // All three bandstop nodes return this key, so they share one group, which is separate
            // from the bandpass group.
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
            // This resolves to
            // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.InverseChebyshevBandstopFilterDBLNode,
            // so it is unique among the group's members.
            return typeof(InverseChebyshevBandstopFilterDBLNode).ToString();
        }
    }
	/// <summary>
    /// Used by the overload group infrastructure.
    /// </summary>
    public Node OriginalNode { get; set; }
}}
