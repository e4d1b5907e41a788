/*
 * Compile-time node for the single-channel Basic Continuous amplitude measurement, mirroring the
 * multiple-channel node line for line except for its type. It is constructed from the matching
 * source-model call and copied through a protected copy constructor. During type propagation it
 * awaits the base first, then tests L0 as required and eight further terminals as recommended. It
 * reports the same OverloadGroup string as the multiple-channel node, and its own type name as
 * OverloadGroupSubId.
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
internal class AmplitudeMeasurementsACDCAndRMSBasicContinuousSingleChannelNode : BaseAnalysisNode, IOverloadGroup
{
    /// <summary>
    /// Only viMethodCall.Target is forwarded to the base constructor; passing null for viMethodCall
    /// throws before that call.
    /// </summary>
    public AmplitudeMeasurementsACDCAndRMSBasicContinuousSingleChannelNode(NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsACDCAndRMSBasicContinuousSingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : 
            base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }
    
    protected AmplitudeMeasurementsACDCAndRMSBasicContinuousSingleChannelNode(Node parentNode, AmplitudeMeasurementsACDCAndRMSBasicContinuousSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : 
            base(parentNode, nodeToCopy, nodeCopyInfo)
    {
    }
    
    /// <summary>
    /// Returning this concrete type keeps the copy in the same overload group with the same sub-id
    /// as the node it came from.
    /// </summary>
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        return new AmplitudeMeasurementsACDCAndRMSBasicContinuousSingleChannelNode(newParentNode, this, copyInfo);
    }
    
    public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
        await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
        // The checks follow the awaited base propagation. Their set matches the multiple-channel
        // variant exactly: one required terminal and eight recommended ones.
        SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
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
            // This literal must stay identical to the multiple-channel node's for the two to
            // report one group; the sub-id below is what differs.
            return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Amplitude Measurements AC DC and RMS Basic Continuous");
        }
    }

    public string OverloadGroupSubId
    {
        get
        {
            // Yields the namespace-qualified name, ending in
            // AmplitudeMeasurementsACDCAndRMSBasicContinuousSingleChannelNode.
            return typeof(AmplitudeMeasurementsACDCAndRMSBasicContinuousSingleChannelNode).ToString();
        }
    }
    public Node OriginalNode { get; set; }
}
}
