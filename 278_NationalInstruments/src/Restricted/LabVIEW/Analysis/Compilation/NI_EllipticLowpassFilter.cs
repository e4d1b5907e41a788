/*
 * Two compile-time node classes that report one shared overload group. They differ only in the
 * source-model call type their public constructor takes and in their own type. Each node is built
 * either from a source-model call, whose Target goes to BaseAnalysisNode, or by CopyNodeInto
 * through the protected copy constructor. During type propagation each awaits the base pass and
 * then tests ten terminals by name: L0 with the required-connection test and the other nine with
 * the recommended test.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
/// <summary>
/// Node for "Elliptic Lowpass Filter.vim" (Elliptic Lowpass Filter (DBL Array) ).
/// </summary>
internal class EllipticLowpassFilterDBLArrayNode : BaseAnalysisNode, IOverloadGroup
{
    /// <summary>
    /// Creates a new instance from a VIM call.
    /// </summary>
    public EllipticLowpassFilterDBLArrayNode(NationalInstruments.Analysis.SourceModel.EllipticLowpassFilterDBLArrayNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
        : base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }
    /// <summary>
    /// Creates a new instance from a copied node.
    /// </summary>
    protected EllipticLowpassFilterDBLArrayNode(Node parentNode, EllipticLowpassFilterDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
        : base(parentNode, nodeToCopy, nodeCopyInfo)
    {
    }
    /// <inheritdoc />
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        // The copy is built through the protected constructor with this as the source, so it keeps
        // the exact subclass type under newParentNode. That constructor's body is empty, so the
        // copy starts with OriginalNode null.
        return new EllipticLowpassFilterDBLArrayNode(newParentNode, this, copyInfo);
    }
    /// <inheritdoc />
    public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
        // The base pass is awaited before any terminal test. If it throws, the exception leaves
        // through the await and none of the checks below run.
        await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
        // L0 is the only terminal given the required test. The names checked are L0, L1, L3, T0,
        // R0, B0, B1, L4, R4 and B2; there is no L2 in this list.
        SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0")); 
        // Each remaining name gets the recommended test in the order written. The strings are
        // looked up by GetTerminalByName on every call, so they must follow any change to the
        // terminal names.
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2")); 
    }
    public string OverloadGroup
    {
        get
        {
            // Both classes in this file return this same literal, so they report one shared group.
            return "NI:Analysis:Signal Processing:Elliptic Lowpass Filter".NotLocalized();
        }
    }
    public string OverloadGroupSubId
    {
        get
        {
            // typeof(...).ToString() gives the namespace-qualified name, here
            // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EllipticLowpassFilterDBLArrayNode.
            // That name differs between the two classes and tells them apart inside the shared
            // group.
            return typeof(EllipticLowpassFilterDBLArrayNode).ToString();
        }
    }
    /// <summary>
    /// Gets or sets the original plugin node attached at compile time.  Do not use.
    /// </summary>
    public Node OriginalNode
    {
        // Plain auto-property that is assigned only from outside this class. Neither constructor
        // sets it.
        get;
        set;
    }
}
/// <summary>
/// Node for "Elliptic Lowpass Filter.vim" (Elliptic Lowpass Filter (CDB Array) ).
/// </summary>
internal class EllipticLowpassFilterCDBArrayNode : BaseAnalysisNode, IOverloadGroup
{
    /// <summary>
    /// Creates a new instance from a VIM call.
    /// </summary>
    public EllipticLowpassFilterCDBArrayNode(NationalInstruments.Analysis.SourceModel.EllipticLowpassFilterCDBArrayNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
        : base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }
    /// <summary>
    /// Creates a new instance from a copied node.
    /// </summary>
    protected EllipticLowpassFilterCDBArrayNode(Node parentNode, EllipticLowpassFilterCDBArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
        : base(parentNode, nodeToCopy, nodeCopyInfo)
    {
    }
    /// <inheritdoc />
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        // Same copy path as the DBL-array class, constructing EllipticLowpassFilterCDBArrayNode so
        // that the copy keeps this type.
        return new EllipticLowpassFilterCDBArrayNode(newParentNode, this, copyInfo);
    }
    /// <inheritdoc />
    public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
        await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
        // These checks match the DBL-array class name for name and in order: ten terminals, with
        // L0 required.
        SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2")); 
    }
    public string OverloadGroup
    {
        get
        {
            return "NI:Analysis:Signal Processing:Elliptic Lowpass Filter".NotLocalized();
        }
    }
    public string OverloadGroupSubId
    {
        get
        {
            // Gives this type's full name, which is the only part of the overload identity that
            // differs from the DBL-array class.
            return typeof(EllipticLowpassFilterCDBArrayNode).ToString();
        }
    }
    /// <summary>
    /// Gets or sets the original plugin node attached at compile time.  Do not use.
    /// </summary>
    public Node OriginalNode
    {
        get;
        set;
    }
}
}
