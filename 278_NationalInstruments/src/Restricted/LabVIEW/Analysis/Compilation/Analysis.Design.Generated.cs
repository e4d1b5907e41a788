/*
 * Declares six compiler-side node classes that stand in for source-model analysis calls inside the
 * dataflow graph. Each one is built from a source-model node by passing that node's Target to
 * BaseAnalysisNode, can be cloned into a new parent through CopyNodeInto and a protected copy
 * constructor, and overrides type propagation. Every override first awaits the base propagation
 * and then runs a fixed list of terminal checks by name, where L0 is always required and most
 * other terminals are only recommended. Five of the classes also implement IOverloadGroup,
 * exposing a constant group string, a sub-id taken from the class's own type name and a settable
 * OriginalNode.
 */
using M = System.ComponentModel.Composition;
using System;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Compiler;
using System.Threading.Tasks;
using NationalInstruments.Dfir;
using NationalInstruments.Core;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
/// <summary>
/// Node class whose type propagation checks 14 terminals, with L0 the only required one. L1 is
/// never looked up here, so nothing is reported for it.
/// </summary>
internal class CurveFittingGaussianPeakWaveformMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
{
    /// <summary>
    /// Only viMethodCall.Target reaches the base constructor, and no other part of the source-model
    /// node is kept. A null viMethodCall throws a NullReferenceException before the base
    /// constructor runs.
    /// </summary>
    public CurveFittingGaussianPeakWaveformMultipleChannelNode(NationalInstruments.Analysis.SourceModel.CurveFittingGaussianPeakWaveformMultipleChannelNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
    {

    } // end (constructor) CurveFittingGaussianPeakWaveformMultipleChannelNode

    /// <summary>
    /// Used only by CopyNodeInto. The class adds no fields of its own, so everything a copy carries
    /// comes from the base copy constructor.
    /// </summary>
    protected CurveFittingGaussianPeakWaveformMultipleChannelNode(Node parentNode, CurveFittingGaussianPeakWaveformMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
    {
       
    } // end (constructor) CurveFittingGaussianPeakWaveformMultipleChannelNode
    
    /// <summary>
    /// Each class overrides this so that a copied node keeps its concrete type and its own terminal
    /// checks, instead of becoming a plain base node.
    /// </summary>
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        return new CurveFittingGaussianPeakWaveformMultipleChannelNode(newParentNode, this, copyInfo);
    } // end CopyNodeInto
    
    /// <summary>
    /// The base propagation is awaited before any terminal check, so the checks run only after it
    /// has finished. If it throws or is cancelled, none of the checks below run.
    /// </summary>
    public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
        await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
        
        // L0 goes to the required check. Every terminal after it goes only to the recommended
        // check.
        SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R3"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
    } // end DoTypePropagation

    /// <summary>
    /// A constant, non-localized group string. Nodes that return the same string here are grouped
    /// together, and OverloadGroupSubId tells them apart.
    /// </summary>
    public string OverloadGroup => "NI:Analysis:Math:Gaussian Peak Fit".NotLocalized();
    /// <summary>
    /// Type.ToString gives the namespace-qualified class name, so renaming the class or moving it
    /// to another namespace changes this sub-id.
    /// </summary>
    public string OverloadGroupSubId => typeof(CurveFittingGaussianPeakWaveformMultipleChannelNode).ToString();

    /// <summary>
    /// A plain auto-property with no logic. The copy constructor above does not assign it, so a
    /// copy does not get this value from that constructor.
    /// </summary>
    public Node OriginalNode
    {
        get;
        set;
    }
} // end class CurveFittingGaussianPeakWaveformMultipleChannelNode
} // end namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
/// <summary>
/// Node class whose type propagation checks 11 terminals. Three of them (L0, L2 and L3) are
/// required, which is more than any other class here.
/// </summary>
internal class HistogramContinuousDBLNode : BaseAnalysisNode, IOverloadGroup
{
    /// <summary>
    /// As in the other classes, only viMethodCall.Target is passed to the base constructor. A null
    /// viMethodCall throws before any base work runs.
    /// </summary>
    public HistogramContinuousDBLNode(NationalInstruments.Analysis.SourceModel.HistogramContinuousDBLNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
    {

    } // end (constructor) HistogramContinuousDBLNode

    /// <summary>
    /// Copy constructor reached only through CopyNodeInto. It adds no state beyond what the base
    /// copies.
    /// </summary>
    protected HistogramContinuousDBLNode(Node parentNode, HistogramContinuousDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
    {
       
    } // end (constructor) HistogramContinuousDBLNode
    
    /// <summary>
    /// Returns the same concrete type, so the copy keeps this class's checks and its overload
    /// identity.
    /// </summary>
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        return new HistogramContinuousDBLNode(newParentNode, this, copyInfo);
    } // end CopyNodeInto
    
    /// <summary>
    /// The base propagation finishes first, and then the checks run in the order listed.
    /// </summary>
    public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
        await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
        
        SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
        // L2 and L3 get the required check here, while L1 between them is only recommended.
        // Changing one of these calls changes whether a missing wire is treated as required or
        // only recommended.
        SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L2"));
        SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L3"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
    } // end DoTypePropagation

    /// <summary>
    /// The group string is unique among the classes shown, so among them this node is the only
    /// member of its overload group.
    /// </summary>
    public string OverloadGroup => "NI:Analysis:Math:Statistics:HistogramContinuous".NotLocalized();
    /// <summary>
    /// Namespace-qualified type name, so renaming the class changes this value.
    /// </summary>
    public string OverloadGroupSubId => typeof(HistogramContinuousDBLNode).ToString();

    /// <summary>
    /// Auto-property that the copy constructor leaves unassigned.
    /// </summary>
    public Node OriginalNode
    {
        get;
        set;
    }
} // end class HistogramContinuousDBLNode
} // end namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
/// <summary>
/// Node class that does not implement IOverloadGroup. It therefore has no OverloadGroup,
/// OverloadGroupSubId or OriginalNode members, and it only builds, copies and checks terminals.
/// </summary>
internal class HistogramArbitraryBinsDBLArraySingleChannelNode : BaseAnalysisNode
{
    /// <summary>
    /// Only viMethodCall.Target is forwarded to the base constructor, so a null viMethodCall throws
    /// here.
    /// </summary>
    public HistogramArbitraryBinsDBLArraySingleChannelNode(NationalInstruments.Analysis.SourceModel.HistogramArbitraryBinsDBLArraySingleChannelNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
    {

    } // end (constructor) HistogramArbitraryBinsDBLArraySingleChannelNode

    /// <summary>
    /// Copy constructor used by CopyNodeInto. It holds no extra state of its own.
    /// </summary>
    protected HistogramArbitraryBinsDBLArraySingleChannelNode(Node parentNode, HistogramArbitraryBinsDBLArraySingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
    {
       
    } // end (constructor) HistogramArbitraryBinsDBLArraySingleChannelNode
    
    /// <summary>
    /// Keeps the concrete type when the graph is copied.
    /// </summary>
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        return new HistogramArbitraryBinsDBLArraySingleChannelNode(newParentNode, this, copyInfo);
    } // end CopyNodeInto
    
    /// <summary>
    /// Checks 12 terminals after the base propagation completes, with L0 the only required one.
    /// </summary>
    public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
        await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
        
        SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R3"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
        // R4 is checked before L4 here, the reverse of the order used in the other classes.
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
    } // end DoTypePropagation

} // end class HistogramArbitraryBinsDBLArraySingleChannelNode
} // end namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
/// <summary>
/// Node class that checks 11 terminals after base propagation, with only L0 required. Its terminal
/// list and order match ToneMeasurementsSingleToneMultipleChannelNode exactly.
/// </summary>
internal class ToneMeasurementsSingleToneSingleChannelNode : BaseAnalysisNode, IOverloadGroup
{
    /// <summary>
    /// Only the Target of the source-model node reaches the base class.
    /// </summary>
    public ToneMeasurementsSingleToneSingleChannelNode(NationalInstruments.Analysis.SourceModel.ToneMeasurementsSingleToneSingleChannelNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
    {

    } // end (constructor) ToneMeasurementsSingleToneSingleChannelNode

    /// <summary>
    /// Copy constructor reached through CopyNodeInto. It adds no state.
    /// </summary>
    protected ToneMeasurementsSingleToneSingleChannelNode(Node parentNode, ToneMeasurementsSingleToneSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
    {
       
    } // end (constructor) ToneMeasurementsSingleToneSingleChannelNode
    
    /// <summary>
    /// Returns this concrete type so the copy keeps the same checks.
    /// </summary>
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        return new ToneMeasurementsSingleToneSingleChannelNode(newParentNode, this, copyInfo);
    } // end CopyNodeInto
    
    /// <summary>
    /// The base propagation is awaited first. The recommended checks that follow the L0 check only
    /// report on their terminals and do not depend on one another's order.
    /// </summary>
    public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
        await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
        
        SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
    } // end DoTypePropagation

    /// <summary>
    /// This string is identical to the one in ToneMeasurementsSingleToneMultipleChannelNode, so the
    /// two classes share one overload group. Editing it in only one class splits them apart.
    /// </summary>
    public string OverloadGroup => "NI:Analysis:Signal Processing:Single Tone Measurements".NotLocalized();
    /// <summary>
    /// Inside the shared group, this type name is the only value that distinguishes this class from
    /// its multiple-channel partner.
    /// </summary>
    public string OverloadGroupSubId => typeof(ToneMeasurementsSingleToneSingleChannelNode).ToString();

    /// <summary>
    /// Auto-property with no logic. The copy constructor does not set it.
    /// </summary>
    public Node OriginalNode
    {
        get;
        set;
    }
} // end class ToneMeasurementsSingleToneSingleChannelNode
} // end namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
/// <summary>
/// Node class whose type propagation checks the same 11 terminals, in the same order, as the
/// single-channel class above it. Only L0 is required.
/// </summary>
internal class ToneMeasurementsSingleToneMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
{
    /// <summary>
    /// Forwards only viMethodCall.Target to the base constructor.
    /// </summary>
    public ToneMeasurementsSingleToneMultipleChannelNode(NationalInstruments.Analysis.SourceModel.ToneMeasurementsSingleToneMultipleChannelNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
    {

    } // end (constructor) ToneMeasurementsSingleToneMultipleChannelNode

    /// <summary>
    /// Copy constructor used by CopyNodeInto. It adds no fields.
    /// </summary>
    protected ToneMeasurementsSingleToneMultipleChannelNode(Node parentNode, ToneMeasurementsSingleToneMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
    {
       
    } // end (constructor) ToneMeasurementsSingleToneMultipleChannelNode
    
    /// <summary>
    /// Preserves the concrete type, which its overload sub-id depends on.
    /// </summary>
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        return new ToneMeasurementsSingleToneMultipleChannelNode(newParentNode, this, copyInfo);
    } // end CopyNodeInto
    
    /// <summary>
    /// The base propagation completes first, and then L0 is required while the rest are
    /// recommended.
    /// </summary>
    public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
        await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
        
        SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
    } // end DoTypePropagation

    /// <summary>
    /// Same group string as ToneMeasurementsSingleToneSingleChannelNode, so both classes fall in
    /// one overload group.
    /// </summary>
    public string OverloadGroup => "NI:Analysis:Signal Processing:Single Tone Measurements".NotLocalized();
    /// <summary>
    /// Gives a different sub-id from the single-channel class because the type name differs. That
    /// is the only thing separating the two within their group.
    /// </summary>
    public string OverloadGroupSubId => typeof(ToneMeasurementsSingleToneMultipleChannelNode).ToString();

    /// <summary>
    /// Auto-property left unassigned by the copy constructor.
    /// </summary>
    public Node OriginalNode
    {
        get;
        set;
    }
} // end class ToneMeasurementsSingleToneMultipleChannelNode
} // end namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
/// <summary>
/// Node class that checks 12 terminals after base propagation. It adds L3 to the set used by the
/// two single-tone classes, and L0 is still the only required terminal.
/// </summary>
internal class ToneMeasurementsMultipleToneSingleChannelNode : BaseAnalysisNode, IOverloadGroup
{
    /// <summary>
    /// Only viMethodCall.Target is passed to the base constructor, so a null viMethodCall throws.
    /// </summary>
    public ToneMeasurementsMultipleToneSingleChannelNode(NationalInstruments.Analysis.SourceModel.ToneMeasurementsMultipleToneSingleChannelNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
    {

    } // end (constructor) ToneMeasurementsMultipleToneSingleChannelNode

    /// <summary>
    /// Copy constructor reached only through CopyNodeInto. It adds no state.
    /// </summary>
    protected ToneMeasurementsMultipleToneSingleChannelNode(Node parentNode, ToneMeasurementsMultipleToneSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
    {
       
    } // end (constructor) ToneMeasurementsMultipleToneSingleChannelNode
    
    /// <summary>
    /// Returns this concrete type so a copy keeps its checks and its group.
    /// </summary>
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        return new ToneMeasurementsMultipleToneSingleChannelNode(newParentNode, this, copyInfo);
    } // end CopyNodeInto
    
    /// <summary>
    /// Awaits the base propagation before running the terminal checks in listed order.
    /// </summary>
    public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
        await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
        
        SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
        // L3 is checked here, but the single-tone classes never check it.
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
    } // end DoTypePropagation

    /// <summary>
    /// The group string is distinct from the single-tone one, so this class sits in a separate
    /// overload group.
    /// </summary>
    public string OverloadGroup => "NI:Analysis:Signal Processing:Multiple Tone Measurements".NotLocalized();
    /// <summary>
    /// The namespace-qualified type name serves as the sub-id, so renaming or moving the class
    /// changes it.
    /// </summary>
    public string OverloadGroupSubId => typeof(ToneMeasurementsMultipleToneSingleChannelNode).ToString();

    /// <summary>
    /// Auto-property with no logic. The copy constructor does not assign it.
    /// </summary>
    public Node OriginalNode
    {
        get;
        set;
    }
} // end class ToneMeasurementsMultipleToneSingleChannelNode
} // end namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
