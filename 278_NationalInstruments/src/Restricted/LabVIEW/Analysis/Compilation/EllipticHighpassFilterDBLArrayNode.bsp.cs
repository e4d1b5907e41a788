/*
 * A Dfir compilation node for an analysis call, created from the source-model node of the same
 * name. Its type propagation waits for BaseAnalysisNode to finish, then hands terminal L0 to the
 * required-connection check and nine other terminals to the recommended-connection check. Through
 * IOverloadGroup it reports the same group name as the CDB array highpass node and a sub id of its
 * own, and copies are made through CopyNodeInto.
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
    internal class EllipticHighpassFilterDBLArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The base constructor receives only viMethodCall.Target; the source-model call object is
        /// not kept on this node.
        /// </summary>
        public EllipticHighpassFilterDBLArrayNode(NationalInstruments.Analysis.SourceModel.EllipticHighpassFilterDBLArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        ///  Initialize a new copy of an <see cref="EllipticHighpassFilterDBLArrayNode"/>.
        /// </summary>
        /// <param name="parentNode">The parent node of this node.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">The node copy info.</param>
        protected EllipticHighpassFilterDBLArrayNode(Node parentNode, EllipticHighpassFilterDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Returns a new node of this derived type built by the protected copy constructor, which
        /// adds nothing beyond the base copy and leaves OriginalNode unassigned.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new EllipticHighpassFilterDBLArrayNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The checks below start only once this await completes; an exception or cancellation
            // here means none of them run.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Required Terminals
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));

            // Recommended Terminals
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
            // L1 and the eight names from here down, nine terminals in all, are checked as
            // recommended rather than required.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B2"));
        }

        public string OverloadGroup
        {
            get
            {
                // Identical to the group string of the other highpass node in this document, which
                // is what places both in one group.
                return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Elliptic Highpass Filter");
            }
        }
        public string OverloadGroupSubId
        {
            get
            {
                // Written as a literal copy of this class's full name, so it does not follow a
                // rename of the class or namespace.
                return "NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EllipticHighpassFilterDBLArrayNode";
            }
        }
        /// <summary>
        /// Not read or written anywhere in this class.
        /// </summary>
        public NationalInstruments.Dfir.Node OriginalNode { get; set; }
    }
}
