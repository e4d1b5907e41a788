/*
 * Compile-time node for the two-dimensional variant of Linear Scale, identical in behaviour to the
 * 1D node apart from its type. It is created from the matching source-model call and copied via a
 * protected copy constructor. After awaiting base type propagation, it tests L0 as required and
 * five terminals as recommended. It joins the shared Linear Scale overload group and is
 * distinguished there by its type name.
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
internal class LinearScale2DDBLNode : BaseAnalysisNode, IOverloadGroup
{
    /// <summary>
    /// Only the source-model node's Target is passed on; a null viMethodCall throws before the base
    /// call.
    /// </summary>
    public LinearScale2DDBLNode(NationalInstruments.Analysis.SourceModel.LinearScale2DDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : 
            base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }
    
    protected LinearScale2DDBLNode(Node parentNode, LinearScale2DDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : 
            base(parentNode, nodeToCopy, nodeCopyInfo)
    {
    }
    
    /// <summary>
    /// Copying via the copy constructor keeps the clone's type, and so its sub-id, equal to this
    /// node's.
    /// </summary>
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        return new LinearScale2DDBLNode(newParentNode, this, copyInfo);
    }
    
    public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
        await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
        // These checks run after base propagation; one terminal is required and five are
        // recommended, matching the 1D node.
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
            // Uses typeof of this class, yielding the full name ending in LinearScale2DDBLNode,
            // regardless of any derived runtime type.
            return typeof(LinearScale2DDBLNode).ToString();
        }
    }
    public Node OriginalNode { get; set; }
}
}
