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
    internal class BesselLowpassFilter2DDBLArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Only viMethodCall.Target is handed to the base.
        /// </summary>
        public BesselLowpassFilter2DDBLArrayNode(NationalInstruments.Analysis.SourceModel.BesselLowpassFilter2DDBLArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        /// <summary>
        /// Copy constructor used by CopyNodeInto; the base copies state.
        /// </summary>
        protected BesselLowpassFilter2DDBLArrayNode(Node parentNode, BesselLowpassFilter2DDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Must create this type so copies keep the 2D array overload and its checks.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new BesselLowpassFilter2DDBLArrayNode(newParentNode, this, copyInfo);
        }


        /// <summary>
        /// Awaits base propagation before checking the wiring.
        /// </summary>
        public async override Task DoTypePropagationAsync(Node node, NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // L0 is required; every other listed terminal only raises a recommended warning.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            // B0 is checked, matching the other array variants.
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
        public string OverloadGroupSubId { get { return typeof(BesselLowpassFilter2DDBLArrayNode).ToString(); } }

        /// <summary>
        /// Returns the original representative node of this overload group.
        /// </summary>
        public NationalInstruments.Dfir.Node OriginalNode { get; set; }
    }
}
