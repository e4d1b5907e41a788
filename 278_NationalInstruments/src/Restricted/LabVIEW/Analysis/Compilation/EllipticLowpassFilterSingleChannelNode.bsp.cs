/*
 * A Dfir compilation node for an analysis call, built from the source-model node of the same name.
 * During type propagation it awaits BaseAnalysisNode, then sends terminal L0 to the
 * required-connection check and eight terminals to the recommended-connection check, with B0 not
 * among them. The IOverloadGroup members return the lowpass group string shared with four other
 * nodes in this document and a sub id unique to this type.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class EllipticLowpassFilterSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// viMethodCall contributes only its Target to the base; the object is not stored.
        /// </summary>
        public EllipticLowpassFilterSingleChannelNode(NationalInstruments.Analysis.SourceModel.EllipticLowpassFilterSingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        ///  Initialize a new copy of an <see cref="EllipticLowpassFilterSingleChannelNode"/>.
        /// </summary>
        /// <param name="parentNode">The parent node of this node.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">The node copy info.</param>
        protected EllipticLowpassFilterSingleChannelNode(Node parentNode, EllipticLowpassFilterSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Returns a node of this derived type from the protected copy constructor, which only
        /// forwards to the base and does not assign OriginalNode.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new EllipticLowpassFilterSingleChannelNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Awaited before the checks, so they run only after base propagation succeeds.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Required Terminals
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));

            // Recommended Terminals
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
            // These seven names plus L1 make eight recommended checks; B0 does not appear.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B2"));
        }

        public string OverloadGroup
        {
            get
            {
                // The same string is used by all five lowpass nodes in this document.
                return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Elliptic Lowpass Filter");
            }
        }
        public string OverloadGroupSubId
        {
            get
            {
                // A literal equal to this class's full name, so it does not follow a rename.
                return "NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EllipticLowpassFilterSingleChannelNode";
            }
        }
        /// <summary>
        /// Not read or set in this class.
        /// </summary>
        public NationalInstruments.Dfir.Node OriginalNode { get; set; }
    }
}
