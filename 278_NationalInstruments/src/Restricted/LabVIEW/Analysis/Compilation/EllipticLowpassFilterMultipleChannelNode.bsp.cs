/*
 * A Dfir compilation node for an analysis call, created from the source-model node of the same
 * name. Type propagation awaits the BaseAnalysisNode step, then passes terminal L0 to the
 * required-connection check and eight terminals to the recommended-connection check; unlike
 * several other nodes in this document, B0 is not among them. It shares the lowpass group string
 * with the other lowpass nodes and has its own sub id.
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
    internal class EllipticLowpassFilterMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Only viMethodCall.Target reaches the base constructor; the call object is not kept.
        /// </summary>
        public EllipticLowpassFilterMultipleChannelNode(NationalInstruments.Analysis.SourceModel.EllipticLowpassFilterMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        ///  Initialize a new copy of an <see cref="EllipticLowpassFilterMultipleChannelNode"/>.
        /// </summary>
        /// <param name="parentNode">The parent node of this node.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">The node copy info.</param>
        protected EllipticLowpassFilterMultipleChannelNode(Node parentNode, EllipticLowpassFilterMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Overridden so copies keep this derived type; the protected copy constructor assigns
        /// nothing itself, OriginalNode included.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new EllipticLowpassFilterMultipleChannelNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // All terminal checks below wait for base propagation and do not run if it throws or
            // is cancelled.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Required Terminals
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));

            // Recommended Terminals
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
            // With L1 above, eight terminals go to the recommended check; B0 is not checked in
            // this node.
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
                // Matches the group string of the other lowpass nodes in this document, which
                // places them in one group.
                return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Elliptic Lowpass Filter");
            }
        }
        public string OverloadGroupSubId
        {
            get
            {
                // A string literal equal to this class's full name, so it has to be edited by hand
                // after a rename.
                return "NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EllipticLowpassFilterMultipleChannelNode";
            }
        }
        /// <summary>
        /// This class neither reads nor sets this property.
        /// </summary>
        public NationalInstruments.Dfir.Node OriginalNode { get; set; }
    }
}
