/*
 * A Dfir compilation node for an analysis call, created from the source-model node of the same
 * name. Type propagation runs the BaseAnalysisNode logic first, then submits terminal L0 to the
 * required-connection check and nine other terminals to the recommended-connection check. The
 * IOverloadGroup members return a group string shared with the other lowpass nodes in this
 * document and a sub id that is different for each node type.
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
    internal class EllipticLowpassFilterCDBNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Just viMethodCall.Target is handed to the base; the call object is not stored.
        /// </summary>
        public EllipticLowpassFilterCDBNode(NationalInstruments.Analysis.SourceModel.EllipticLowpassFilterCDBNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        ///  Initialize a new copy of an <see cref="EllipticLowpassFilterCDBNode"/>.
        /// </summary>
        /// <param name="parentNode">The parent node of this node.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">The node copy info.</param>
        protected EllipticLowpassFilterCDBNode(Node parentNode, EllipticLowpassFilterCDBNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Keeps copies of this derived type by calling the protected copy constructor, which
        /// assigns nothing itself, OriginalNode included.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new EllipticLowpassFilterCDBNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Awaited before any terminal check, so the checks never run if base propagation
            // throws or is cancelled.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Required Terminals
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));

            // Recommended Terminals
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
            // Counting L1 above, nine terminals are sent to the recommended check here.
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
                // Shared with the four other lowpass nodes in this document; NotLocalized is used
                // instead of a resource lookup.
                return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Elliptic Lowpass Filter");
            }
        }
        public string OverloadGroupSubId
        {
            get
            {
                // A literal copy of this class's full name, so it must be edited by hand if the
                // class or namespace is renamed.
                return "NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EllipticLowpassFilterCDBNode";
            }
        }
        /// <summary>
        /// Neither read nor set within this class.
        /// </summary>
        public NationalInstruments.Dfir.Node OriginalNode { get; set; }
    }
}
