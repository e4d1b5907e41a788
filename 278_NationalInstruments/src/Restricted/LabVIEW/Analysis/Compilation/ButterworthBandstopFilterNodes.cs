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
    /// Strict wrapper class for ButterworthBandstopFilter2DDBLArrayNode.
    /// </summary>
    internal class ButterworthBandstopFilter2DDBLArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The 'as' cast gives null when the source node is not a MethodCall, and reading Target
        /// then throws, so callers must pass a MethodCall-derived node.
        /// </summary>
        public ButterworthBandstopFilter2DDBLArrayNode(SrcModel::ButterworthBandstopFilter2DDBLArrayNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
            :base((viMethodCall as MethodCall).Target, parentNode, terminalInfo)
        {
        }     

        /// <summary>
        /// Strict copy constructor
        /// </summary>
        /// <param name="parentNode">Parent node of this copy.</param>
        /// <param name="nodeToCopy">Original node that was copied.</param>
        /// <param name="nodeCopyInfo">NodeCopyInfo for this copy.</param>
        protected ButterworthBandstopFilter2DDBLArrayNode(Node parentNode, ButterworthBandstopFilter2DDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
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
            // Builds this exact type so a copied node keeps its overload variant. A subclass that
            // does not override this would be copied as this class instead.
            return new ButterworthBandstopFilter2DDBLArrayNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Base propagation is awaited before any wiring check, so the checks always run after it
        /// completes. L0 is the only required input. The other terminals only produce
        /// recommendations.
        /// </summary>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Unlike the single- and multiple-channel variants, this 2D array variant also
            // recommends wiring B0.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
// B0 is checked only by this variant of the bandstop filter group.
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
        }
        #region NI.Dfir.IOverloadGroup implementation
        /// <summary>
        /// Gets the name of the overload group that this node belongs to. (i.e. SubVI uses SubVI!)
        /// </summary>
        public string OverloadGroup
        {
            get
            {
                // All three bandstop variants return this same string, which places them in one
                // overload group. Changing it in one class alone splits that class from its group.
                return "NI:Analysis:Signal Processing:Butterworth Bandstop Filter".NotLocalized();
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
                // Type.ToString() yields the namespace-qualified class name. Renaming or moving
                // the class changes this id, even though it must stay stable across builds.
                return typeof(ButterworthBandstopFilter2DDBLArrayNode).ToString();
            }
        }

        /// <summary>
        /// Gets or sets the original node stored on each duplicate of the node.
        /// </summary>
        public Node OriginalNode { get; set; }
        #endregion
    }

    /// <summary>
    /// Strict wrapper class for ButterworthBandstopFilterSingleChannelNode.
    /// </summary>
    internal class ButterworthBandstopFilterSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The source node must be a MethodCall, or reading Target after the 'as' cast throws.
        /// </summary>
        public ButterworthBandstopFilterSingleChannelNode(SrcModel::ButterworthBandstopFilterSingleChannelNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
            :base((viMethodCall as MethodCall).Target, parentNode, terminalInfo)
        {
        }     

        /// <summary>
        /// Strict copy constructor
        /// </summary>
        /// <param name="parentNode">Parent node of this copy.</param>
        /// <param name="nodeToCopy">Original node that was copied.</param>
        /// <param name="nodeCopyInfo">NodeCopyInfo for this copy.</param>
        protected ButterworthBandstopFilterSingleChannelNode(Node parentNode, ButterworthBandstopFilterSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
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
            // Constructs this exact type so copies keep the single-channel variant.
            return new ButterworthBandstopFilterSingleChannelNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Same checks as the 2D variant except B0: L0 is required, and L1–L4, T0, R0 and R4 are
        /// recommended.
        /// </summary>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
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
                // Must match the other bandstop variants so overload selection sees them as one
                // group.
                return "NI:Analysis:Signal Processing:Butterworth Bandstop Filter".NotLocalized();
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
                // Namespace-qualified type name. It stays unique only while each variant is a
                // distinct class.
                return typeof(ButterworthBandstopFilterSingleChannelNode).ToString();
            }
        }

        /// <summary>
        /// Gets or sets the original node stored on each duplicate of the node.
        /// </summary>
        public Node OriginalNode { get; set; }
        #endregion
    }

    /// <summary>
    /// Strict wrapper class for ButterworthBandstopFilterMultipleChannelNode.
    /// </summary>
    internal class ButterworthBandstopFilterMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The source node must be a MethodCall, or reading Target after the 'as' cast throws.
        /// </summary>
        public ButterworthBandstopFilterMultipleChannelNode(SrcModel::ButterworthBandstopFilterMultipleChannelNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
            :base((viMethodCall as MethodCall).Target, parentNode, terminalInfo)
        {
        }     

        /// <summary>
        /// Strict copy constructor
        /// </summary>
        /// <param name="parentNode">Parent node of this copy.</param>
        /// <param name="nodeToCopy">Original node that was copied.</param>
        /// <param name="nodeCopyInfo">NodeCopyInfo for this copy.</param>
        protected ButterworthBandstopFilterMultipleChannelNode(Node parentNode, ButterworthBandstopFilterMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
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
            // Constructs this exact type so copies keep the multiple-channel variant.
            return new ButterworthBandstopFilterMultipleChannelNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Same terminal rules as the single-channel variant: L0 is required, and B0 is not
        /// checked.
        /// </summary>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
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
                // Shared group name with the other bandstop variants. Keep all three identical.
                return "NI:Analysis:Signal Processing:Butterworth Bandstop Filter".NotLocalized();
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
                // Changes if the class is renamed or moved, which breaks the promise that the id
                // is consistent across builds.
                return typeof(ButterworthBandstopFilterMultipleChannelNode).ToString();
            }
        }

        /// <summary>
        /// Gets or sets the original node stored on each duplicate of the node.
        /// </summary>
        public Node OriginalNode { get; set; }
        #endregion
    }
}
