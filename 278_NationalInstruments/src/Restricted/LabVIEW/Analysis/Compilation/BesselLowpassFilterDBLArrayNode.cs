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
    internal class BesselLowpassFilterDBLArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Only viMethodCall.Target reaches the base; the source-model node is not stored here.
        /// </summary>
        public BesselLowpassFilterDBLArrayNode(NationalInstruments.Analysis.SourceModel.BesselLowpassFilterDBLArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        /// <summary>
        /// Copy constructor for CopyNodeInto; copying of state is left to the base.
        /// </summary>
        protected BesselLowpassFilterDBLArrayNode(Node parentNode, BesselLowpassFilterDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Returns this concrete type so copies keep the DBL array overload and its checks.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new BesselLowpassFilterDBLArrayNode(newParentNode, this, copyInfo);
        }


        /// <summary>
        /// Awaits the base pass before checking terminals, so the checks run on the propagated
        /// node.
        /// </summary>
        public async override Task DoTypePropagationAsync(Node node, NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // L0 is required; the remaining terminals only raise recommended-connection warnings.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            // Bessel variants check B0 rather than the B1 and B2 checked by the elliptic node.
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
        public string OverloadGroupSubId { get { return typeof(BesselLowpassFilterDBLArrayNode).ToString(); } }

        /// <summary>
        /// Returns the original representative node of this overload group.
        /// </summary>
        public NationalInstruments.Dfir.Node OriginalNode { get; set; }
    }
}
