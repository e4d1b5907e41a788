/*
 * A Dfir compilation node for an analysis call, built from the source-model node of the same name.
 * Its type propagation awaits BaseAnalysisNode, then gives terminal L0 to the required-connection
 * check and nine other terminals to the recommended-connection check. Through IOverloadGroup it
 * reports the lowpass group string used by four other nodes in this document, plus a sub id that
 * is different for each node type.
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
    internal class EllipticLowpassFilterDBLNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The base constructor sees only viMethodCall.Target; the call object itself is dropped
        /// after construction.
        /// </summary>
        public EllipticLowpassFilterDBLNode(NationalInstruments.Analysis.SourceModel.EllipticLowpassFilterDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        ///  Initialize a new copy of an <see cref="EllipticLowpassFilterDBLNode"/>.
        /// </summary>
        /// <param name="parentNode">The parent node of this node.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">The node copy info.</param>
        protected EllipticLowpassFilterDBLNode(Node parentNode, EllipticLowpassFilterDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Copies come back as this derived type through the protected copy constructor, which adds
        /// no assignments of its own and leaves OriginalNode unset.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new EllipticLowpassFilterDBLNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The terminal checks wait for this await to finish and are skipped if it throws or is
            // cancelled.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Required Terminals
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));

            // Recommended Terminals
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
            // From here down, eight names join L1 for nine recommended checks in all.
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
                // The same lowpass group string appears in all five lowpass nodes in this
                // document.
                return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Elliptic Lowpass Filter");
            }
        }
        public string OverloadGroupSubId
        {
            get
            {
                // Equal to this class's full name but written as a literal, so renaming the class
                // or namespace will not change it.
                return "NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EllipticLowpassFilterDBLNode";
            }
        }
        /// <summary>
        /// This class has no code that reads or sets this property.
        /// </summary>
        public NationalInstruments.Dfir.Node OriginalNode { get; set; }
    }
}
