using NationalInstruments.Compiler;
using System;
using System.Threading.Tasks;
using MethodCall = NationalInstruments.SourceModel.MethodCall;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using SrcModel = NationalInstruments.Analysis.SourceModel;


namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    /// <summary>
    /// Strict wrapper class for SignalCorrelationAutoDBLNode.
    /// </summary>
    internal class SignalCorrelationAutoDBLNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The source node must be a MethodCall, or reading Target after the 'as' cast throws.
        /// </summary>
        public SignalCorrelationAutoDBLNode(SrcModel::SignalCorrelationAutoDBLNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
            :base((viMethodCall as MethodCall).Target, parentNode, terminalInfo)
        {
        }     

        /// <summary>
        /// Strict copy constructor
        /// </summary>
        /// <param name="parentNode">Parent node of this copy.</param>
        /// <param name="nodeToCopy">Original node that was copied.</param>
        /// <param name="nodeCopyInfo">NodeCopyInfo for this copy.</param>
        protected SignalCorrelationAutoDBLNode(Node parentNode, SignalCorrelationAutoDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Creates a copy of this node.
        /// </summary>
        /// <param name="newParentNode">Parent node of copied node.</param>
        /// <param name="copyInfo">NodeCopyInfo for this copy.</param>
        /// <returns>Copy of node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Constructs this exact type so a copy stays the DBL variant rather than another
            // autocorrelation overload.
            return new SignalCorrelationAutoDBLNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Checks run only after base propagation finishes. L0 is required. L1, L4, R0 and R4 are
        /// recommended, and L2 and L3 are not checked by any autocorrelation variant.
        /// </summary>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }
        #region NI.Dfir.IOverloadGroup implementation
        /// <summary>
        /// Gets the name of the overload group that this node belongs to. (i.e. SubVI uses SubVI!)
        /// </summary>
        public string OverloadGroup
        {
            get
            {
                // All four autocorrelation variants return this string. It differs in style from
                // the bandstop name, so keep it exactly as the other three have it.
                return "NI:Analysis:Signal Processing:SignalCorrelationAuto".NotLocalized();
            }
        }

        /// <summary>
        /// Gets a context name specific to this overload that is used when determining which overload to use.
        /// This name should be unique per-overload and should be consistent across builds/machines. 
        /// </summary>
        public string OverloadGroupSubId
        {
            get
            {
                // Type name, unique per variant. Renaming the class changes which overload id is
                // recorded.
                return typeof(SignalCorrelationAutoDBLNode).ToString();
            }
        }

        /// <summary>
        /// Gets or sets the original node stored on each duplicate of the node.
        /// </summary>
        public Node OriginalNode { get; set; }
        #endregion
    }

    /// <summary>
    /// Strict wrapper class for SignalCorrelationAuto2DDBLNode.
    /// </summary>
    internal class SignalCorrelationAuto2DDBLNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The source node must be a MethodCall, or reading Target after the 'as' cast throws.
        /// </summary>
        public SignalCorrelationAuto2DDBLNode(SrcModel::SignalCorrelationAuto2DDBLNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
            :base((viMethodCall as MethodCall).Target, parentNode, terminalInfo)
        {
        }     

        /// <summary>
        /// Strict copy constructor
        /// </summary>
        /// <param name="parentNode">Parent node of this copy.</param>
        /// <param name="nodeToCopy">Original node that was copied.</param>
        /// <param name="nodeCopyInfo">NodeCopyInfo for this copy.</param>
        protected SignalCorrelationAuto2DDBLNode(Node parentNode, SignalCorrelationAuto2DDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Creates a copy of this node.
        /// </summary>
        /// <param name="newParentNode">Parent node of copied node.</param>
        /// <param name="copyInfo">NodeCopyInfo for this copy.</param>
        /// <returns>Copy of node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Constructs this exact type so a copy keeps the 2D variant.
            return new SignalCorrelationAuto2DDBLNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Same required and recommended set as the DBL variant: L0 is required, and L1, L4, R0 and
        /// R4 are recommended.
        /// </summary>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }
        #region NI.Dfir.IOverloadGroup implementation
        /// <summary>
        /// Gets the name of the overload group that this node belongs to. (i.e. SubVI uses SubVI!)
        /// </summary>
        public string OverloadGroup
        {
            get
            {
                // Must equal the other autocorrelation variants' group name.
                return "NI:Analysis:Signal Processing:SignalCorrelationAuto".NotLocalized();
            }
        }

        /// <summary>
        /// Gets a context name specific to this overload that is used when determining which overload to use.
        /// This name should be unique per-overload and should be consistent across builds/machines. 
        /// </summary>
        public string OverloadGroupSubId
        {
            get
            {
                // Namespace-qualified name of this class, used as the per-overload id.
                return typeof(SignalCorrelationAuto2DDBLNode).ToString();
            }
        }

        /// <summary>
        /// Gets or sets the original node stored on each duplicate of the node.
        /// </summary>
        public Node OriginalNode { get; set; }
        #endregion
    }

    /// <summary>
    /// Strict wrapper class for SignalCorrelationAutoSingleChannelNode.
    /// </summary>
    internal class SignalCorrelationAutoSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The source node must be a MethodCall, or reading Target after the 'as' cast throws.
        /// </summary>
        public SignalCorrelationAutoSingleChannelNode(SrcModel::SignalCorrelationAutoSingleChannelNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
            :base((viMethodCall as MethodCall).Target, parentNode, terminalInfo)
        {
        }     

        /// <summary>
        /// Strict copy constructor
        /// </summary>
        /// <param name="parentNode">Parent node of this copy.</param>
        /// <param name="nodeToCopy">Original node that was copied.</param>
        /// <param name="nodeCopyInfo">NodeCopyInfo for this copy.</param>
        protected SignalCorrelationAutoSingleChannelNode(Node parentNode, SignalCorrelationAutoSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Creates a copy of this node.
        /// </summary>
        /// <param name="newParentNode">Parent node of copied node.</param>
        /// <param name="copyInfo">NodeCopyInfo for this copy.</param>
        /// <returns>Copy of node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Constructs this exact type so a copy keeps the single-channel variant.
            return new SignalCorrelationAutoSingleChannelNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Checks the same terminals as the DBL and 2D variants, only in a different order. Each
        /// check stands alone, so the order does not change which terminals are tested.
        /// </summary>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
        }
        #region NI.Dfir.IOverloadGroup implementation
        /// <summary>
        /// Gets the name of the overload group that this node belongs to. (i.e. SubVI uses SubVI!)
        /// </summary>
        public string OverloadGroup
        {
            get
            {
                // Must equal the other autocorrelation variants' group name.
                return "NI:Analysis:Signal Processing:SignalCorrelationAuto".NotLocalized();
            }
        }

        /// <summary>
        /// Gets a context name specific to this overload that is used when determining which overload to use.
        /// This name should be unique per-overload and should be consistent across builds/machines. 
        /// </summary>
        public string OverloadGroupSubId
        {
            get
            {
                // Per-variant id taken from the type name, so it changes if the class is renamed
                // or moved.
                return typeof(SignalCorrelationAutoSingleChannelNode).ToString();
            }
        }

        /// <summary>
        /// Gets or sets the original node stored on each duplicate of the node.
        /// </summary>
        public Node OriginalNode { get; set; }
        #endregion
    }

    /// <summary>
    /// Strict wrapper class for SignalCorrelationAutoMultipleChannelNode.
    /// </summary>
    internal class SignalCorrelationAutoMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The source node must be a MethodCall, or reading Target after the 'as' cast throws.
        /// </summary>
        public SignalCorrelationAutoMultipleChannelNode(SrcModel::SignalCorrelationAutoMultipleChannelNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
            :base((viMethodCall as MethodCall).Target, parentNode, terminalInfo)
        {
        }     

        /// <summary>
        /// Strict copy constructor
        /// </summary>
        /// <param name="parentNode">Parent node of this copy.</param>
        /// <param name="nodeToCopy">Original node that was copied.</param>
        /// <param name="nodeCopyInfo">NodeCopyInfo for this copy.</param>
        protected SignalCorrelationAutoMultipleChannelNode(Node parentNode, SignalCorrelationAutoMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Creates a copy of this node.
        /// </summary>
        /// <param name="newParentNode">Parent node of copied node.</param>
        /// <param name="copyInfo">NodeCopyInfo for this copy.</param>
        /// <returns>Copy of node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Constructs this exact type so a copy keeps the multiple-channel variant.
            return new SignalCorrelationAutoMultipleChannelNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Same terminal set as the single-channel variant: L0 is required, and L1, R0, R4 and L4
        /// are recommended.
        /// </summary>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
        }
        #region NI.Dfir.IOverloadGroup implementation
        /// <summary>
        /// Gets the name of the overload group that this node belongs to. (i.e. SubVI uses SubVI!)
        /// </summary>
        public string OverloadGroup
        {
            get
            {
                // Must equal the other autocorrelation variants' group name.
                return "NI:Analysis:Signal Processing:SignalCorrelationAuto".NotLocalized();
            }
        }

        /// <summary>
        /// Gets a context name specific to this overload that is used when determining which overload to use.
        /// This name should be unique per-overload and should be consistent across builds/machines. 
        /// </summary>
        public string OverloadGroupSubId
        {
            get
            {
                // Namespace-qualified type name used as this variant's id.
                return typeof(SignalCorrelationAutoMultipleChannelNode).ToString();
            }
        }

        /// <summary>
        /// Gets or sets the original node stored on each duplicate of the node.
        /// </summary>
        public Node OriginalNode { get; set; }
        #endregion
    }
}
