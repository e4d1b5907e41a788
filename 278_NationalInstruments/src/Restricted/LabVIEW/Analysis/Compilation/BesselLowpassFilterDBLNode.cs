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
    internal class BesselLowpassFilterDBLNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The base receives viMethodCall.Target only.
        /// </summary>
        public BesselLowpassFilterDBLNode(NationalInstruments.Analysis.SourceModel.BesselLowpassFilterDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        /// <summary>
        /// Copy constructor for CopyNodeInto; the base copies state.
        /// </summary>
        protected BesselLowpassFilterDBLNode(Node parentNode, BesselLowpassFilterDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Must create this concrete type, or copies would lose the scalar DBL checks.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new BesselLowpassFilterDBLNode(newParentNode, this, copyInfo);
        }


        /// <summary>
        /// Base propagation is awaited first, then the wiring is checked.
        /// </summary>
        public async override Task DoTypePropagationAsync(Node node, NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // L0 is the only required terminal of this overload.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            // The same terminals as the array variants, checked in a different order.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
        }

        /// <summary>
        /// Returns the type of this overload group.
        /// </summary>
        public string OverloadGroup { get { return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Bessel Lowpass Filter"); } }

        /// <summary>
        /// The subset of the specified overload group.
        /// </summary>
        public string OverloadGroupSubId { get { return typeof(BesselLowpassFilterDBLNode).ToString(); } }

        /// <summary>
        /// Returns the original representative node of this overload group.
        /// </summary>
        public NationalInstruments.Dfir.Node OriginalNode { get; set; }
    }
}
