/*
 * Six compiler-side node classes for continuous PID analysis calls. They differ only in their own
 * type and in the overload group key they return: one class returns the Academic key, three share
 * the Parallel key and two share the Series key. Each is built from the source-model call of the
 * same name by passing that call's Target, the parent node and the terminal info to
 * BaseAnalysisNode. Each copies itself through a protected constructor, so a copy keeps its
 * concrete type. During type propagation each awaits the base pass and then runs the same twelve
 * terminal checks by name: four through TestRequiredTerminalConnected and eight through
 * TestRecommendedTerminalConnected. Classes that share a group key are told apart by
 * OverloadGroupSubId, which is their full type name.
 */
using System.Threading.Tasks;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.PlatformFramework;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    #region PIDContinuousAcademicSingleGainMultipleChannelNode
    /// <summary>
    /// This is the only class in this set whose group key is the Academic string, so OverloadGroup
    /// alone already sets it apart from the other five.
    /// </summary>
    internal class PIDContinuousAcademicSingleGainMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Inside this class the simple name refers to the class itself, so the source-model
        /// parameter type of the same name must be written with its full namespace. Only
        /// viMethodCall.Target reaches the base constructor; the source-model object itself is not
        /// stored, so no later member can read its other properties.
        /// </summary>
        public PIDContinuousAcademicSingleGainMultipleChannelNode(NationalInstruments.Analysis.SourceModel.PIDContinuousAcademicSingleGainMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        { }

        #region Copy

        /// <summary>
        /// Used only by CopyNodeInto. All copying is left to the base constructor, because the
        /// class declares no state besides the OriginalNode auto-property, and this constructor
        /// does not touch that property.
        /// </summary>
        protected PIDContinuousAcademicSingleGainMultipleChannelNode(Node parentNode, PIDContinuousAcademicSingleGainMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// This must construct this exact type. A copy built as another class would report a
        /// different OverloadGroupSubId, could report a different OverloadGroup, and would run that
        /// class's checks.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new PIDContinuousAcademicSingleGainMultipleChannelNode(newParentNode, this, copyInfo);
        }

        #endregion

        /// <summary>
        /// The same twelve checks appear in the same order in all six classes, so changing the
        /// terminal set for one node leaves the other five unchanged.
        /// </summary>
        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Awaited before any check: the checks run only after the base pass has finished, and
            // they do not run if it throws. The node argument and the cancellation token go only
            // to the base, and the checks look up terminals on this instance.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
           
            // L0, L1 and L2 go through the required check and L3 goes through the recommended one.
            // Lookup uses these literal names, so they must match the terminal names this node was
            // given.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));

            // T0 and T1 are checked only as recommended.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));

            // None of the three R terminals is required.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));

            // B0 is the only required terminal outside the L group; the B1 check next to it is
            // only the recommended one.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));

            // T2 is checked apart from T0 and T1, but like them only as recommended.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
        }

        #region IOverloadGroup

        /// <summary>
        /// The getter keeps no state; every call passes the same Academic literal to NotLocalized.
        /// </summary>
        public string OverloadGroup
        {
            get
            {
                return LocalizationHelpers.NotLocalized("NI:Control:PID:PID:Academic");
            }
        }

        /// <summary>
        /// Type.ToString gives the namespace-qualified name, for example
        /// NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PIDContinuousAcademicSingleGainMultipleChannelNode.
        /// Each class therefore gets its own sub id, even when group keys match.
        /// </summary>
        public string OverloadGroupSubId
        {
            get { return typeof(PIDContinuousAcademicSingleGainMultipleChannelNode).ToString(); }
        }

        /// <summary>
        /// Plain auto-property with no logic; no member in these classes reads or writes it.
        /// </summary>
        public Node OriginalNode { get; set; }

        #endregion IOverloadGroup
    }
    #endregion

    #region PIDContinuousParallelSingleChannelNode
    /// <summary>
    /// First of three classes that return the Parallel key; its checks and copy logic match the
    /// other two line for line.
    /// </summary>
    internal class PIDContinuousParallelSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        public PIDContinuousParallelSingleChannelNode(NationalInstruments.Analysis.SourceModel.PIDContinuousParallelSingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        { }

        #region Copy

        protected PIDContinuousParallelSingleChannelNode(Node parentNode, PIDContinuousParallelSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// A copy keeps the Parallel key and this sub id, because both come from the concrete type
        /// created here.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new PIDContinuousParallelSingleChannelNode(newParentNode, this, copyInfo);
        }

        #endregion

        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The token is not checked between the base pass and the checks, so once this await
            // returns all twelve checks run.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // Single-channel and multiple-channel variants use the same required/recommended
            // split; nothing here depends on channel or gain count.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));

            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));

            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));

            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));

            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
        }

        #region IOverloadGroup

        /// <summary>
        /// Same literal as the two multiple-channel Parallel classes, so this key alone does not
        /// identify the class.
        /// </summary>
        public string OverloadGroup
        {
            get
            {
                return LocalizationHelpers.NotLocalized("NI:Control:PID:PID:Parallel");
            }
        }

        /// <summary>
        /// This sub id is what tells this class apart from the other two Parallel classes.
        /// </summary>
        public string OverloadGroupSubId
        {
            get { return typeof(PIDContinuousParallelSingleChannelNode).ToString(); }
        }

        public Node OriginalNode { get; set; }

        #endregion IOverloadGroup
    }
    #endregion

    #region PIDContinuousParallelMultipleGainMultipleChannelNode
    /// <summary>
    /// Shares the Parallel key with the single-channel and single-gain classes.
    /// </summary>
    internal class PIDContinuousParallelMultipleGainMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        public PIDContinuousParallelMultipleGainMultipleChannelNode(NationalInstruments.Analysis.SourceModel.PIDContinuousParallelMultipleGainMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        { }

        #region Copy

        protected PIDContinuousParallelMultipleGainMultipleChannelNode(Node parentNode, PIDContinuousParallelMultipleGainMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Builds a new node under newParentNode; this instance is not modified by the call.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new PIDContinuousParallelMultipleGainMultipleChannelNode(newParentNode, this, copyInfo);
        }

        #endregion

        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The override's Task completes only after this await and all the checks below it.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));

            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));

            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));

            // As in every class here, B0 is required and B1 is only recommended.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));

            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
        }

        #region IOverloadGroup

        public string OverloadGroup
        {
            get
            {
                // Same key as the other two Parallel classes; replacing it would move only this
                // class into another group.
                return LocalizationHelpers.NotLocalized("NI:Control:PID:PID:Parallel");
            }
        }

        /// <summary>
        /// The result ends in PIDContinuousParallelMultipleGainMultipleChannelNode, which differs
        /// from the sub id ending in PIDContinuousParallelSingleGainMultipleChannelNode even though
        /// both classes return the same group key.
        /// </summary>
        public string OverloadGroupSubId
        {
            get { return typeof(PIDContinuousParallelMultipleGainMultipleChannelNode).ToString(); }
        }

        public Node OriginalNode { get; set; }

        #endregion IOverloadGroup
    }
    #endregion

    #region PIDContinuousParallelSingleGainMultipleChannelNode
    /// <summary>
    /// Third and last class that returns the Parallel key.
    /// </summary>
    internal class PIDContinuousParallelSingleGainMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        public PIDContinuousParallelSingleGainMultipleChannelNode(NationalInstruments.Analysis.SourceModel.PIDContinuousParallelSingleGainMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        { }


        #region Copy

        protected PIDContinuousParallelSingleGainMultipleChannelNode(Node parentNode, PIDContinuousParallelSingleGainMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Creating the same type keeps this class's sub id on the copy, so the copy stays
            // distinguishable from the other Parallel copies.
            return new PIDContinuousParallelSingleGainMultipleChannelNode(newParentNode, this, copyInfo);
        }

        #endregion

        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Any exception from the base pass propagates out of this await before any terminal is
            // checked.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));

            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));

            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));

            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));

            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
        }

        #region IOverloadGroup

        public string OverloadGroup
        {
            get
            {
                // Identical literal to the other Parallel classes; only the sub id below differs.
                return LocalizationHelpers.NotLocalized("NI:Control:PID:PID:Parallel");
            }
        }

        public string OverloadGroupSubId
        {
            // Derived from the type, so renaming the class also changes this sub id.
            get { return typeof(PIDContinuousParallelSingleGainMultipleChannelNode).ToString(); }
        }

        public Node OriginalNode { get; set; }

        #endregion IOverloadGroup
    }
    #endregion

    #region PIDContinuousSeriesSingleChannelNode
    /// <summary>
    /// One of two classes that return the Series key.
    /// </summary>
    internal class PIDContinuousSeriesSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        public PIDContinuousSeriesSingleChannelNode(NationalInstruments.Analysis.SourceModel.PIDContinuousSeriesSingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        { }

        #region Copy

        protected PIDContinuousSeriesSingleChannelNode(Node parentNode, PIDContinuousSeriesSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Returns the same concrete type, so the copy keeps the Series key.
            return new PIDContinuousSeriesSingleChannelNode(newParentNode, this, copyInfo);
        }

        #endregion

        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Checks follow the completed base pass, in the same order as in every other class
            // here.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));

            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));

            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));

            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));

            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
        }

        #region IOverloadGroup

        public string OverloadGroup
        {
            get
            {
                // Shared with PIDContinuousSeriesMultipleGainMultipleChannelNode, so the two
                // classes fall under one group key.
                return LocalizationHelpers.NotLocalized("NI:Control:PID:PID:Series");
            }
        }

        public string OverloadGroupSubId
        {
            // This sub id is the only member that tells this class apart from the other Series
            // class.
            get { return typeof(PIDContinuousSeriesSingleChannelNode).ToString(); }
        }

        public Node OriginalNode { get; set; }

        #endregion IOverloadGroup
    }
    #endregion

    #region PIDContinuousSeriesMultipleGainMultipleChannelNode
    /// <summary>
    /// Together with PIDContinuousSeriesSingleChannelNode, this class completes the Series group;
    /// its checks are the same twelve as in every class above.
    /// </summary>
    internal class PIDContinuousSeriesMultipleGainMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        public PIDContinuousSeriesMultipleGainMultipleChannelNode(NationalInstruments.Analysis.SourceModel.PIDContinuousSeriesMultipleGainMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        { }

        #region Copy

        protected PIDContinuousSeriesMultipleGainMultipleChannelNode(Node parentNode, PIDContinuousSeriesMultipleGainMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Like every CopyNodeInto here, this relies on the protected constructor to carry the
            // base state across.
            return new PIDContinuousSeriesMultipleGainMultipleChannelNode(newParentNode, this, copyInfo);
        }

        #endregion

        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The node argument and the token reach only the base pass; the checks after it use
            // neither.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));

            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));

            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));

            // B0 joins L0 to L2 as the four required terminals; the other eight checks are
            // recommended only.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));

            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
        }

        #region IOverloadGroup

        public string OverloadGroup
        {
            get
            {
                // Same Series literal as the single-channel class.
                return LocalizationHelpers.NotLocalized("NI:Control:PID:PID:Series");
            }
        }

        public string OverloadGroupSubId
        {
            // The result ends in PIDContinuousSeriesMultipleGainMultipleChannelNode, which keeps
            // this class distinct within the Series group.
            get { return typeof(PIDContinuousSeriesMultipleGainMultipleChannelNode).ToString(); }
        }

        /// <summary>
        /// Declared only to meet IOverloadGroup; nothing in this class sets it, including
        /// CopyNodeInto.
        /// </summary>
        public Node OriginalNode { get; set; }

        #endregion IOverloadGroup
    }
    #endregion

}
