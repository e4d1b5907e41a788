/*
 * Compile-time node for the single-channel variant of Linear Scale, the counterpart of the
 * multiple-channel node with the same checks. It is built from its source-model call and copied
 * through a protected copy constructor. Type propagation awaits the base, then requires L0 and
 * recommends L1, L2, R0, L4 and R4. It reports the shared Linear Scale group string and its own
 * type name as sub-id.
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
internal class LinearScaleSingleChannelNode : BaseAnalysisNode, IOverloadGroup
{
    /// <summary>
    /// Only viMethodCall.Target reaches the base constructor; a null viMethodCall throws first.
    /// </summary>
    public LinearScaleSingleChannelNode(NationalInstruments.Analysis.SourceModel.LinearScaleSingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : 
            base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }
    
    protected LinearScaleSingleChannelNode(Node parentNode, LinearScaleSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : 
            base(parentNode, nodeToCopy, nodeCopyInfo)
    {
    }
    
    /// <summary>
    /// Building the copy as this type keeps the sub-id that separates it from the multiple-channel
    /// node.
    /// </summary>
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        return new LinearScaleSingleChannelNode(newParentNode, this, copyInfo);
    }
    
    public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
        await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
        // Runs after base propagation; L0 is the only terminal checked as required here.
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
            return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Linear Scale");
        }
    }

    public string OverloadGroupSubId
    {
        get
        {
            // Returns the full type name ending in LinearScaleSingleChannelNode; being
            // typeof-based, it does not vary with the runtime type.
            return typeof(LinearScaleSingleChannelNode).ToString();
        }
    }
    public Node OriginalNode { get; set; }
}
}
