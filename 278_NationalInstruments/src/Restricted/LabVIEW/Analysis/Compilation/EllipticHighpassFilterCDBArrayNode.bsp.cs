/*
 * A Dfir compilation node for an analysis call, created from the source-model node of the same
 * name. Type propagation first runs the BaseAnalysisNode logic, then sends terminal L0 to the
 * required-connection check and nine more terminals to the recommended-connection check. The
 * IOverloadGroup members give a group name shared with the other highpass node in this document
 * and a sub id that is different for each node type.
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
    internal class EllipticHighpassFilterCDBArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Only viMethodCall.Target is passed to the base constructor; the call object itself is
        /// not stored on this node.
        /// </summary>
        public EllipticHighpassFilterCDBArrayNode(NationalInstruments.Analysis.SourceModel.EllipticHighpassFilterCDBArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        ///  Initialize a new copy of an <see cref="EllipticHighpassFilterCDBArrayNode"/>.
        /// </summary>
        /// <param name="parentNode">The parent node of this node.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">The node copy info.</param>
        protected EllipticHighpassFilterCDBArrayNode(Node parentNode, EllipticHighpassFilterCDBArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Overridden so a copy keeps this derived type; the copy constructor it calls assigns
        /// nothing of its own, OriginalNode included.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new EllipticHighpassFilterCDBArrayNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Awaited first, so the terminal checks run only after base propagation completes, and
            // not at all if it throws or is cancelled.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Required Terminals
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));

            // Recommended Terminals
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
            // Together with L1 above, nine terminals in all go to the recommended check instead of
            // the required one.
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
                // Passed through NotLocalized rather than a resource lookup; both highpass nodes
                // in this document return this same string.
                return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Elliptic Highpass Filter");
            }
        }
        public string OverloadGroupSubId
        {
            get
            {
                // A string literal equal to this class's full name, so renaming the class or
                // namespace does not update it unless it is edited by hand.
                return "NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EllipticHighpassFilterCDBArrayNode";
            }
        }
        /// <summary>
        /// Nothing in this class reads or sets this property.
        /// </summary>
        public NationalInstruments.Dfir.Node OriginalNode { get; set; }
    }
}
