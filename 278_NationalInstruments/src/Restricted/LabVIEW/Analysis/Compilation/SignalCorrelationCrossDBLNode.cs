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
    /// Strict wrapper class for SignalCorrelationCrossDBLNode.
    /// </summary>
    internal class SignalCorrelationCrossDBLNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The source node must be a MethodCall, or reading Target after the 'as' cast throws.
        /// </summary>
        public SignalCorrelationCrossDBLNode(SrcModel::SignalCorrelationCrossDBLNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
            :base((viMethodCall as MethodCall).Target, parentNode, terminalInfo)
        {
        }     

        /// <summary>
        /// Strict copy constructor
        /// </summary>
        /// <param name="parentNode">Parent node of this copy.</param>
        /// <param name="nodeToCopy">Original node that was copied.</param>
        /// <param name="nodeCopyInfo">NodeCopyInfo for this copy.</param>
        protected SignalCorrelationCrossDBLNode(Node parentNode, SignalCorrelationCrossDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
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
            // Constructs this exact type so a copy keeps the cross-correlation DBL variant.
            return new SignalCorrelationCrossDBLNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Cross-correlation takes two inputs, so both L0 and L1 are required here, while
        /// autocorrelation requires only L0. L2–L4, R0 and R4 are recommended. Checks run after
        /// base propagation completes.
        /// </summary>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L1"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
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
                // A separate group from autocorrelation, so cross and auto overloads are never
                // chosen in place of each other.
                return "NI:Analysis:Signal Processing:SignalCorrelationCross".NotLocalized();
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
                // Namespace-qualified type name. It must stay stable across builds, so do not
                // rename or move the class casually.
                return typeof(SignalCorrelationCrossDBLNode).ToString();
            }
        }

        /// <summary>
        /// Gets or sets the original node stored on each duplicate of the node.
        /// </summary>
        public Node OriginalNode { get; set; }
        #endregion
    }
}
