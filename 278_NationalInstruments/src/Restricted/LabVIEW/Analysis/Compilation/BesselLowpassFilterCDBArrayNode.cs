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
    internal class BesselLowpassFilterCDBArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Only Target of the source-model call goes to the base.
        /// </summary>
        public BesselLowpassFilterCDBArrayNode(NationalInstruments.Analysis.SourceModel.BesselLowpassFilterCDBArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        /// <summary>
        /// Copy constructor used by CopyNodeInto; copying is done in the base.
        /// </summary>
        protected BesselLowpassFilterCDBArrayNode(Node parentNode, BesselLowpassFilterCDBArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Keeps the complex array type and its terminal checks on copy.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new BesselLowpassFilterCDBArrayNode(newParentNode, this, copyInfo);
        }


        /// <summary>
        /// The base propagation completes before the terminal checks run.
        /// </summary>
        public async override Task DoTypePropagationAsync(Node node, NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // An unwired L0 is reported as required; the others are recommended.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            // B0 appears in this list, unlike in the single-channel Bessel node.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }

        /// <summary>
        /// Returns the type of this overload group.
        /// </summary>
        public string OverloadGroup { get { return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Bessel Lowpass Filter"); } }

        /// <summary>
        /// The subset of the specified overload group.
        /// </summary>
        public string OverloadGroupSubId { get { return typeof(BesselLowpassFilterCDBArrayNode).ToString(); } }

        /// <summary>
        /// Returns the original representative node of this overload group.
        /// </summary>
        public NationalInstruments.Dfir.Node OriginalNode { get; set; }
    }
}
