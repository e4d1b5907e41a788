/*
 * A Dfir compilation node for an analysis call, built from the source-model node of the same name.
 * During type propagation it awaits the BaseAnalysisNode step, then passes terminal L0 to the
 * required-connection check and nine further terminals to the recommended-connection check. Its
 * IOverloadGroup group string is shared with the four other lowpass nodes in this document, while
 * its sub id is different for each node type.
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
    internal class EllipticLowpassFilter2DDBLArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Only the Target of viMethodCall goes to the base constructor; nothing else from the call
        /// is kept here.
        /// </summary>
        public EllipticLowpassFilter2DDBLArrayNode(NationalInstruments.Analysis.SourceModel.EllipticLowpassFilter2DDBLArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        ///  Initialize a new copy of an <see cref="EllipticLowpassFilter2DDBLArrayNode"/>.
        /// </summary>
        /// <param name="parentNode">The parent node of this node.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">The node copy info.</param>
        protected EllipticLowpassFilter2DDBLArrayNode(Node parentNode, EllipticLowpassFilter2DDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Overridden so that copying produces this derived type; the protected copy constructor
        /// only forwards to the base and does not assign OriginalNode.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new EllipticLowpassFilter2DDBLArrayNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Base propagation must finish before the terminal checks; if it throws or is
            // cancelled, none of them run.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Required Terminals
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));

            // Recommended Terminals
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
            // These eight names plus L1 above make nine terminals sent to the recommended check.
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
                // The same NotLocalized string is returned by all five lowpass nodes in this
                // document, so they share one group.
                return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Elliptic Lowpass Filter");
            }
        }
        public string OverloadGroupSubId
        {
            get
            {
                // A literal equal to this class's full name; renaming the class or namespace
                // leaves it unchanged unless it is edited by hand.
                return "NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EllipticLowpassFilter2DDBLArrayNode";
            }
        }
        /// <summary>
        /// This class never reads or sets this property.
        /// </summary>
        public NationalInstruments.Dfir.Node OriginalNode { get; set; }
    }
}
