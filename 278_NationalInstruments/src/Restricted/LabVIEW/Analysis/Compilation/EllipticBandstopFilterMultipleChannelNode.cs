/*
 * Compiler-side node for the elliptic bandstop multiple-channel call, built from the source-model
 * call's Target or copied from another instance of this class. During type propagation it first
 * lets the base class finish, then runs terminal checks: L0 goes to the required check and nine
 * more terminals go to the recommended check. Through IOverloadGroup it reports a fixed group
 * string, shared with any node returning the same text, plus its own type name as the sub-id.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using STE = NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Analysis;
using NationalInstruments.Analysis.Math;
using NationalInstruments.Analysis.SignalGeneration;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.SourceModel;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    //**************************************************************************
    // This class is generated from the data stored in the Machine Interface (MI)
    // file associated with this node. Any changes made directly to this file
    // (e.g. adding properties, methods) may be overwritten in the future.
    //**************************************************************************
    internal class EllipticBandstopFilterMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Only viMethodCall.Target reaches the base class; the call object itself is not stored
        /// here, while the parent node and terminal info pass through unchanged.
        /// </summary>
        public EllipticBandstopFilterMultipleChannelNode(NationalInstruments.Analysis.SourceModel.EllipticBandstopFilterMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        /// <summary>
        /// Reached through CopyNodeInto, so a copy is built by the base class's copy logic from
        /// nodeToCopy under the new parent.
        /// </summary>
        protected EllipticBandstopFilterMultipleChannelNode(Node parentNode, EllipticBandstopFilterMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Returning this exact type matters, because OverloadGroupSubId comes from typeof of
            // this class and a base-class copy would report a different sub-id.
            return new EllipticBandstopFilterMultipleChannelNode(newParentNode, this, copyInfo);
        }


        public async override Task DoTypePropagationAsync(Node node, NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The checks below run only after the awaited base propagation completes, so they see
            // the terminals as the base step left them.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // L0 is the only terminal sent to the required check; the remaining nine calls use the
            // recommended check.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            // B1 and B2 are both checked here, with L2 also included earlier in the list.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
        }

        /// <summary>
        /// Returns the type of this overload group.
        /// </summary>
        public string OverloadGroup { get { return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Elliptic Bandstop Filter"); } }

        /// <summary>
        /// The subset of the specified overload group.
        /// </summary>
        public string OverloadGroupSubId { get { return typeof(EllipticBandstopFilterMultipleChannelNode).ToString(); } }

        /// <summary>
        /// Returns the original representative node of this overload group.
        /// </summary>
        public NationalInstruments.Dfir.Node OriginalNode { get; set; }
    }
}
