/*
 * Defines five DFIR analysis nodes for the equi-ripple bandpass filter, one per source-model call
 * variant (DBL array, CDB array, DBL, CDB, 2D DBL array), whose code is identical apart from the
 * type names. Each is built from its source-model call by passing the call's Target to
 * BaseAnalysisNode and is duplicated through CopyNodeInto and a protected copy constructor. In
 * DoTypePropagationAsync each first awaits the base propagation and then checks the same eleven
 * terminal names. All five return the same OverloadGroup string, so they form one group, and only
 * OverloadGroupSubId tells them apart.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Analysis;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    /// <summary>
    /// Built from the source model's EquiRippleBandpassFilterDBLArrayNode; that type and this
    /// compilation type share a simple name and are kept apart only by the fully qualified name in
    /// the constructor parameter.
    /// </summary>
    internal class EquiRippleBandpassFilterDBLArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Target is read in the base-call argument, so a null viMethodCall throws
        /// NullReferenceException before the base runs; nothing else from the call is stored.
        /// </summary>
        public EquiRippleBandpassFilterDBLArrayNode(NationalInstruments.Analysis.SourceModel.EquiRippleBandpassFilterDBLArrayNode viMethodCall, NationalInstruments.Dfir.Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected EquiRippleBandpassFilterDBLArrayNode(NationalInstruments.Dfir.Node parentNode, EquiRippleBandpassFilterDBLArrayNode nodeToCopy, NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// The copy is built as this exact class rather than as the base, so it keeps the same
        /// OverloadGroupSubId and the same terminal checks; because the copy constructor is
        /// protected, this override is how other code duplicates the node.
        /// </summary>
        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NationalInstruments.Dfir.NodeCopyInfo copyInfo)
        {
            return new EquiRippleBandpassFilterDBLArrayNode(newParentNode, this, copyInfo);
        }

        public async override Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // This is awaited first, so the terminal checks below run only after base propagation
            // finishes, and an exception thrown from it propagates and skips them.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // L0 is the single required terminal; the other ten names, including B0, B1 and B2, go
            // through the recommended check only.
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B2"));
        }

        /// <summary>
        /// The same literal appears in all five classes here; changing it in one class would move
        /// that class into a separate group.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Equi-Ripple Bandpass Filter");

        /// <summary>
        /// Type.ToString gives the namespace-qualified name, for example
        /// NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EquiRippleBandpassFilterDBLArrayNode,
        /// which identifies this variant inside the shared group.
        /// </summary>
        public string OverloadGroupSubId => typeof(EquiRippleBandpassFilterDBLArrayNode).ToString();

        /// <summary>
        /// No constructor here assigns OriginalNode, including the copy constructor, so a copy does
        /// not take it from nodeToCopy through this class.
        /// </summary>
        public NationalInstruments.Dfir.Node OriginalNode { get; set; }
    }

    /// <summary>
    /// Complex-double array variant; its checks, group key and copying match the DBL array class,
    /// and only the source-model parameter type and the sub-id differ.
    /// </summary>
    internal class EquiRippleBandpassFilterCDBArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// As in the other variants, only viMethodCall.Target reaches the base, so a null call
        /// fails here.
        /// </summary>
        public EquiRippleBandpassFilterCDBArrayNode(NationalInstruments.Analysis.SourceModel.EquiRippleBandpassFilterCDBArrayNode viMethodCall, NationalInstruments.Dfir.Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected EquiRippleBandpassFilterCDBArrayNode(NationalInstruments.Dfir.Node parentNode, EquiRippleBandpassFilterCDBArrayNode nodeToCopy, NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NationalInstruments.Dfir.NodeCopyInfo copyInfo)
        {
            // Returning this type keeps the copy in the CDB array slot of the overload group
            // instead of turning it into another variant.
            return new EquiRippleBandpassFilterCDBArrayNode(newParentNode, this, copyInfo);
        }
        
        public async override Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // These are the same eleven checks in the same order as the other variants; adding or
            // removing a terminal here alone would make this variant validate differently from the
            // rest of its group.
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B2"));
        }

        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Equi-Ripple Bandpass Filter");

        /// <summary>
        /// This resolves to the qualified name ending in EquiRippleBandpassFilterCDBArrayNode.
        /// </summary>
        public string OverloadGroupSubId => typeof(EquiRippleBandpassFilterCDBArrayNode).ToString();

        public NationalInstruments.Dfir.Node OriginalNode { get; set; }
    }

    /// <summary>
    /// Scalar DBL variant; apart from its type names it repeats the DBL array class line for line.
    /// </summary>
    internal class EquiRippleBandpassFilterDBLNode : BaseAnalysisNode, IOverloadGroup
    {
        public EquiRippleBandpassFilterDBLNode(NationalInstruments.Analysis.SourceModel.EquiRippleBandpassFilterDBLNode viMethodCall, NationalInstruments.Dfir.Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected EquiRippleBandpassFilterDBLNode(NationalInstruments.Dfir.Node parentNode, EquiRippleBandpassFilterDBLNode nodeToCopy, NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NationalInstruments.Dfir.NodeCopyInfo copyInfo)
        {
            // The copy keeps this class, so its sub-id stays the scalar DBL one.
            return new EquiRippleBandpassFilterDBLNode(newParentNode, this, copyInfo);
        }
        
        public async override Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // The names checked match the array variants exactly, so the scalar form validates the
            // same terminal set: one required and ten recommended.
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B2"));
        }

        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Equi-Ripple Bandpass Filter");

        /// <summary>
        /// Type.ToString gives the qualified name ending in EquiRippleBandpassFilterDBLNode, which
        /// differs from the array form only by the missing Array suffix.
        /// </summary>
        public string OverloadGroupSubId => typeof(EquiRippleBandpassFilterDBLNode).ToString();

        /// <summary>
        /// As in the other variants, this is left unassigned by both constructors.
        /// </summary>
        public NationalInstruments.Dfir.Node OriginalNode { get; set; }
    }

    /// <summary>
    /// Scalar complex-double variant; it shares the group key and the eleven terminal checks with
    /// the other four classes.
    /// </summary>
    internal class EquiRippleBandpassFilterCDBNode : BaseAnalysisNode, IOverloadGroup
    {
        public EquiRippleBandpassFilterCDBNode(NationalInstruments.Analysis.SourceModel.EquiRippleBandpassFilterCDBNode viMethodCall, NationalInstruments.Dfir.Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected EquiRippleBandpassFilterCDBNode(NationalInstruments.Dfir.Node parentNode, EquiRippleBandpassFilterCDBNode nodeToCopy, NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NationalInstruments.Dfir.NodeCopyInfo copyInfo)
        {
            // Copying through this class keeps the CDB scalar sub-id on the new node.
            return new EquiRippleBandpassFilterCDBNode(newParentNode, this, copyInfo);
        }
        
        public async override Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // L0 is required and the remaining ten names, from L1 to B2, are recommended, in the
            // same order used by every variant here.
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B2"));
        }

        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Equi-Ripple Bandpass Filter");

        /// <summary>
        /// The qualified name ending in EquiRippleBandpassFilterCDBNode separates this variant from
        /// the CDB array one within the shared group.
        /// </summary>
        public string OverloadGroupSubId => typeof(EquiRippleBandpassFilterCDBNode).ToString();

        public NationalInstruments.Dfir.Node OriginalNode { get; set; }
    }

    /// <summary>
    /// 2D DBL array variant; it checks the same eleven terminals as the one-dimensional and scalar
    /// forms, so the shown code applies no 2D-specific terminal rule.
    /// </summary>
    internal class EquiRippleBandpassFilter2DDBLArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Only viMethodCall.Target is passed on, so this class keeps nothing else from the 2D
        /// source-model call.
        /// </summary>
        public EquiRippleBandpassFilter2DDBLArrayNode(NationalInstruments.Analysis.SourceModel.EquiRippleBandpassFilter2DDBLArrayNode viMethodCall, NationalInstruments.Dfir.Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected EquiRippleBandpassFilter2DDBLArrayNode(NationalInstruments.Dfir.Node parentNode, EquiRippleBandpassFilter2DDBLArrayNode nodeToCopy, NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NationalInstruments.Dfir.NodeCopyInfo copyInfo)
        {
            // The new node is of this 2D class, so it keeps the sub-id and checks of the original.
            return new EquiRippleBandpassFilter2DDBLArrayNode(newParentNode, this, copyInfo);
        }

        public async override Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base propagation completes before any terminal is checked, the same order as in
            // the other variants.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B2"));
        }

        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Equi-Ripple Bandpass Filter");

        /// <summary>
        /// The qualified name ending in EquiRippleBandpassFilter2DDBLArrayNode is the only value
        /// that distinguishes this class from its four siblings in the group.
        /// </summary>
        public string OverloadGroupSubId => typeof(EquiRippleBandpassFilter2DDBLArrayNode).ToString();

        /// <summary>
        /// Like its siblings, this stays unassigned by the constructors shown.
        /// </summary>
        public NationalInstruments.Dfir.Node OriginalNode { get; set; }
    }
}
