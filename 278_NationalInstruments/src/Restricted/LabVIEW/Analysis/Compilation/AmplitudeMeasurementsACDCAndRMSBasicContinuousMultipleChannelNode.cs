/*
 * Compile-time node for the multiple-channel Basic Continuous amplitude measurement. It is built
 * from a source-model call, can be copied under another parent, and checks its terminal wiring
 * during type propagation. Type propagation awaits the base class first and only then tests one
 * required and eight recommended terminals. The OverloadGroup string is identical to the
 * single-channel Basic Continuous node's, so only OverloadGroupSubId, taken from this class's
 * type, tells the two apart.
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
internal class AmplitudeMeasurementsACDCAndRMSBasicContinuousMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
{
    /// <summary>
    /// The base receives viMethodCall.Target rather than the source-model node itself; a null
    /// viMethodCall throws here, before the base constructor runs.
    /// </summary>
    public AmplitudeMeasurementsACDCAndRMSBasicContinuousMultipleChannelNode(NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsACDCAndRMSBasicContinuousMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : 
            base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }
    
    protected AmplitudeMeasurementsACDCAndRMSBasicContinuousMultipleChannelNode(Node parentNode, AmplitudeMeasurementsACDCAndRMSBasicContinuousMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : 
            base(parentNode, nodeToCopy, nodeCopyInfo)
    {
    }
    
    /// <summary>
    /// Copies go through the protected copy constructor, so the new node keeps this exact type and
    /// therefore reports the same OverloadGroupSubId as the original.
    /// </summary>
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        return new AmplitudeMeasurementsACDCAndRMSBasicContinuousMultipleChannelNode(newParentNode, this, copyInfo);
    }
    
    public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
        await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
        // These checks run only after base propagation has completed, and not at all if it throws.
        // L0 is the single terminal tested as required; the eight below are tested only as
        // recommended.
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
            return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Amplitude Measurements AC DC and RMS Basic Continuous");
        }
    }

    public string OverloadGroupSubId
    {
        get
        {
            // Uses typeof of the declaring class rather than GetType(), so a derived instance
            // would still report this full type name.
            return typeof(AmplitudeMeasurementsACDCAndRMSBasicContinuousMultipleChannelNode).ToString();
        }
    }
    public Node OriginalNode { get; set; }
}
}
