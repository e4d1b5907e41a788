/*
 * Compile-time node for the multiple-channel variant of Linear Scale. It is constructed from its
 * source-model call, supports copying under a new parent, and during type propagation awaits the
 * base before checking its terminal wiring. L0 is checked as required and five others as
 * recommended, the same set as the other Linear Scale nodes. It shares their OverloadGroup string
 * and is told apart by its type-based OverloadGroupSubId.
 */
using System.Threading.Tasks;
using NationalInstruments;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.LabVIEW;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
internal class LinearScaleMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
{
    /// <summary>
    /// The base gets viMethodCall.Target; dereferencing a null viMethodCall throws before base
    /// construction.
    /// </summary>
    public LinearScaleMultipleChannelNode(NationalInstruments.Analysis.SourceModel.LinearScaleMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : 
            base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }
    
    protected LinearScaleMultipleChannelNode(Node parentNode, LinearScaleMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : 
            base(parentNode, nodeToCopy, nodeCopyInfo)
    {
    }
    
    /// <summary>
    /// The copy is constructed as this same type, so it stays at the same position within the
    /// overload group.
    /// </summary>
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        return new LinearScaleMultipleChannelNode(newParentNode, this, copyInfo);
    }
    
    public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
        await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
        // Performed after the awaited base call completes; a throw there skips every check below.
        SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
     }

    public string OverloadGroup
    {
        get
        {
            // Same literal as the 1D, 2D and single-channel Linear Scale nodes; changing it here
            // alone would set this node apart from them.
            return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Linear Scale");
        }
    }

    public string OverloadGroupSubId
    {
        get
        {
            // Produces the namespace-qualified name ending in LinearScaleMultipleChannelNode.
            return typeof(LinearScaleMultipleChannelNode).ToString();
        }
    }
    public Node OriginalNode { get; set; }
}
}
