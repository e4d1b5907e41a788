/*
 * Compile-time node for the multiple-channel Single-shot amplitude measurement. It is built from
 * its source-model call and can be copied under a new parent. Type propagation awaits the base,
 * then checks fewer terminals than the Basic Continuous nodes: L0 as required and five others as
 * recommended, with no check on L1, L2 or T0. Its OverloadGroup string differs from the Basic
 * Continuous pair, and OverloadGroupSubId is this class's full type name.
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
internal class AmplitudeMeasurementsACDCAndRMSSingleShotMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
{
    /// <summary>
    /// The base is given viMethodCall.Target; a null viMethodCall fails with a null dereference
    /// before the base runs.
    /// </summary>
    public AmplitudeMeasurementsACDCAndRMSSingleShotMultipleChannelNode(NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsACDCAndRMSSingleShotMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : 
            base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }
    
    protected AmplitudeMeasurementsACDCAndRMSSingleShotMultipleChannelNode(Node parentNode, AmplitudeMeasurementsACDCAndRMSSingleShotMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : 
            base(parentNode, nodeToCopy, nodeCopyInfo)
    {
    }
    
    /// <summary>
    /// Uses the copy constructor so the duplicate keeps this runtime type and thus its group
    /// identity.
    /// </summary>
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        return new AmplitudeMeasurementsACDCAndRMSSingleShotMultipleChannelNode(newParentNode, this, copyInfo);
    }
    
    public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
        await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
        // Runs after base propagation finishes. Compared with the Basic Continuous nodes, the L1,
        // L2 and T0 checks are absent here.
        SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R1"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R2"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
    }

    public string OverloadGroup
    {
        get
        {
            return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Amplitude Measurements AC DC and RMS Single-shot");
        }
    }

    public string OverloadGroupSubId
    {
        get
        {
            // Based on the declaring class's typeof, so the value is fixed per class rather than
            // per runtime instance type.
            return typeof(AmplitudeMeasurementsACDCAndRMSSingleShotMultipleChannelNode).ToString();
        }
    }
    public Node OriginalNode { get; set; }
}
}
