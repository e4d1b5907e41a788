/*
 * Four compile-time node classes that share one overload group. Each is built from its own
 * source-model call type, whose Target goes to BaseAnalysisNode, or copied through CopyNodeInto.
 * All four return the same OverloadGroup literal and a sub-id equal to their own full type name.
 * Type propagation awaits the base pass, then tests terminals by name, with L0 required and the
 * rest recommended. The CDB and 2D-array forms test ten terminals, including B0; the single- and
 * multiple-channel forms test nine and leave out B0.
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
/// Node for "Inverse Chebyshev Bandstop Filter.vim" (Inverse Chebyshev Bandstop Filter (DBL) ).
/// </summary>
internal class InverseChebyshevBandstopFilterCDBNode : BaseAnalysisNode, IOverloadGroup
{
    /// <summary>
    /// Creates a new instance from a VIM call.
    /// </summary>
    public InverseChebyshevBandstopFilterCDBNode(NationalInstruments.Analysis.SourceModel.InverseChebyshevBandstopFilterCDBNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
        : base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }
    /// <summary>
    /// Creates a new instance from a copied node.
    /// </summary>
    protected InverseChebyshevBandstopFilterCDBNode(Node parentNode, InverseChebyshevBandstopFilterCDBNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
        : base(parentNode, nodeToCopy, nodeCopyInfo)
    {
    }
    /// <inheritdoc />
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        // Returns a fresh node of this exact type under newParentNode, with this as the source.
        // The copy constructor's empty body leaves OriginalNode null on the copy.
        return new InverseChebyshevBandstopFilterCDBNode(newParentNode, this, copyInfo);
    }
    /// <inheritdoc />
    public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
        // The base pass runs to completion first. An exception thrown there propagates out of the
        // await, so no terminal test follows it.
        await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
        // L0 alone gets the required test. The nine names after it (L1, L2, L3, T0, R0, B0, L4,
        // R4, B2) get the recommended one; B1 is not tested by any class in this file.
        SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0")); 
        // B0 is tested here and in the 2D-array class, but not in the single-channel or
        // multiple-channel classes.
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2")); 
    }
    public string OverloadGroup
    {
        get
        {
            // The same literal appears in all four classes of this file. Changing it in one class
            // without the others would split them into different groups.
            return "NI:Analysis:Signal Processing:Inverse Chebyshev Bandstop Filter".NotLocalized();
        }
    }
    public string OverloadGroupSubId
    {
        get
        {
            // Resolves to
            // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.InverseChebyshevBandstopFilterCDBNode.
            // This gives the form a sub-id distinct from the other three, even though they share
            // the group string.
            return typeof(InverseChebyshevBandstopFilterCDBNode).ToString();
        }
    }
    /// <summary>
    /// Gets or sets the original plugin node attached at compile time.  Do not use.
    /// </summary>
    public Node OriginalNode
    {
        // Auto-property assigned only from outside the class. Neither constructor sets it.
        get;
        set;
    }
}
/// <summary>
/// Node for "Inverse Chebyshev Bandstop Filter.vim" (Inverse Chebyshev Bandstop Filter (2 DDBLArray) ).
/// </summary>
internal class InverseChebyshevBandstopFilter2DDBLArrayNode : BaseAnalysisNode, IOverloadGroup
{
    /// <summary>
    /// Creates a new instance from a VIM call.
    /// </summary>
    public InverseChebyshevBandstopFilter2DDBLArrayNode(NationalInstruments.Analysis.SourceModel.InverseChebyshevBandstopFilter2DDBLArrayNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
        : base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }
    /// <summary>
    /// Creates a new instance from a copied node.
    /// </summary>
    protected InverseChebyshevBandstopFilter2DDBLArrayNode(Node parentNode, InverseChebyshevBandstopFilter2DDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
        : base(parentNode, nodeToCopy, nodeCopyInfo)
    {
    }
    /// <inheritdoc />
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        // Copies into a new InverseChebyshevBandstopFilter2DDBLArrayNode, so the copy keeps this
        // overload's type and its own sub-id.
        return new InverseChebyshevBandstopFilter2DDBLArrayNode(newParentNode, this, copyInfo);
    }
    /// <inheritdoc />
    public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
        // Base propagation is awaited before the terminal tests, as in the other three classes.
        await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
        // The terminal list is identical to the CDB form: ten names with L0 required, including
        // B0.
        SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2")); 
    }
    public string OverloadGroup
    {
        get
        {
            // Shared group literal; it must stay equal to the other three classes in this file.
            return "NI:Analysis:Signal Processing:Inverse Chebyshev Bandstop Filter".NotLocalized();
        }
    }
    public string OverloadGroupSubId
    {
        get
        {
            // The full type name of the 2D-array form, unique within the shared group.
            return typeof(InverseChebyshevBandstopFilter2DDBLArrayNode).ToString();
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
/// <summary>
/// Node for "Inverse Chebyshev Bandstop Filter.vim" (Inverse Chebyshev Bandstop Filter SingleChannel (DBL) ).
/// </summary>
internal class InverseChebyshevBandstopFilterSingleChannelNode : BaseAnalysisNode, IOverloadGroup
{
    /// <summary>
    /// Creates a new instance from a VIM call.
    /// </summary>
    public InverseChebyshevBandstopFilterSingleChannelNode(NationalInstruments.Analysis.SourceModel.InverseChebyshevBandstopFilterSingleChannelNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
        : base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }
    /// <summary>
    /// Creates a new instance from a copied node.
    /// </summary>
    protected InverseChebyshevBandstopFilterSingleChannelNode(Node parentNode, InverseChebyshevBandstopFilterSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
        : base(parentNode, nodeToCopy, nodeCopyInfo)
    {
    }
    /// <inheritdoc />
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        // Copies into a new InverseChebyshevBandstopFilterSingleChannelNode under newParentNode,
        // with OriginalNode left unset.
        return new InverseChebyshevBandstopFilterSingleChannelNode(newParentNode, this, copyInfo);
    }
    /// <inheritdoc />
    public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
        await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
        // Nine terminals are tested here: the CDB list without B0. It runs L0, L1, L2, L3, T0, R0
        // and then L4, R4, B2, with only L0 required.
        SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0")); 
        // R0 is followed directly by L4 here, with no B0 test between them.
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2")); 
    }
    public string OverloadGroup
    {
        get
        {
            // Same group literal as the other three classes.
            return "NI:Analysis:Signal Processing:Inverse Chebyshev Bandstop Filter".NotLocalized();
        }
    }
    public string OverloadGroupSubId
    {
        get
        {
            // The single-channel form's full type name. It is its sub-id within the shared group.
            return typeof(InverseChebyshevBandstopFilterSingleChannelNode).ToString();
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
/// <summary>
/// Node for "Inverse Chebyshev Bandstop Filter.vim" (Inverse Chebyshev Bandstop Filter MultipleChannel (DBL) ).
/// </summary>
internal class InverseChebyshevBandstopFilterMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
{
    /// <summary>
    /// Creates a new instance from a VIM call.
    /// </summary>
    public InverseChebyshevBandstopFilterMultipleChannelNode(NationalInstruments.Analysis.SourceModel.InverseChebyshevBandstopFilterMultipleChannelNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
        : base(viMethodCall.Target, parentNode, terminalInfo)
    {
    }
    /// <summary>
    /// Creates a new instance from a copied node.
    /// </summary>
    protected InverseChebyshevBandstopFilterMultipleChannelNode(Node parentNode, InverseChebyshevBandstopFilterMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
        : base(parentNode, nodeToCopy, nodeCopyInfo)
    {
    }
    /// <inheritdoc />
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        // Copies into a new InverseChebyshevBandstopFilterMultipleChannelNode, so the copy keeps
        // this type's terminal checks and sub-id.
        return new InverseChebyshevBandstopFilterMultipleChannelNode(newParentNode, this, copyInfo);
    }
    /// <inheritdoc />
    public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
        await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
        // The same nine-terminal list as the single-channel form, name for name and in order, with
        // only L0 required.
        SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4")); 
        SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2")); 
    }
    public string OverloadGroup
    {
        get
        {
            // Shared group literal, identical in all four classes.
            return "NI:Analysis:Signal Processing:Inverse Chebyshev Bandstop Filter".NotLocalized();
        }
    }
    public string OverloadGroupSubId
    {
        get
        {
            // The multiple-channel form's full type name, which is distinct from the other three
            // sub-ids in the group.
            return typeof(InverseChebyshevBandstopFilterMultipleChannelNode).ToString();
        }
    }
    /// <summary>
    /// Gets or sets the original plugin node attached at compile time.  Do not use.
    /// </summary>
    public Node OriginalNode
    {
        // Auto-property with no logic. A node made by CopyNodeInto starts with it null.
        get;
        set;
    }
}
}
