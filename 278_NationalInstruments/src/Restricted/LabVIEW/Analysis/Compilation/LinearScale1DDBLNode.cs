/*
 * Compile-time node for the one-dimensional variant of Linear Scale. It is built from its
 * source-model call and copied through a protected copy constructor. Type propagation awaits the
 * base, then tests L0 as required and L1, L2, R0, L4 and R4 as recommended. Its OverloadGroup
 * string is shared by all four Linear Scale nodes in this document, and OverloadGroupSubId
 * separates them by type name.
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
internal class LinearScale1DDBLNode : BaseAnalysisNode, IOverloadGroup
{
    /// <summary>
    /// Forwards viMethodCall.Target to the base; a null viMethodCall throws before the base
    /// constructor is reached.
    /// </summary>
    public LinearScale1DDBLNode(NationalInstruments.Analysis.SourceModel.LinearScale1DDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : 
            base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }
    
    protected LinearScale1DDBLNode(Node parentNode, LinearScale1DDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : 
            base(parentNode, nodeToCopy, nodeCopyInfo)
    {
    }
    
    /// <summary>
    /// Keeping the concrete type on copy preserves the sub-id that distinguishes this node within
    /// the Linear Scale group.
    /// </summary>
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        return new LinearScale1DDBLNode(newParentNode, this, copyInfo);
    }
    
    public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
        await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
        // Runs only once the awaited base propagation has returned; the same six checks appear in
        // every Linear Scale node here.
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
            // Gives the namespace-qualified name ending in LinearScale1DDBLNode, which is unique
            // among the four Linear Scale nodes.
            return typeof(LinearScale1DDBLNode).ToString();
        }
    }
    public Node OriginalNode { get; set; }
}
}
