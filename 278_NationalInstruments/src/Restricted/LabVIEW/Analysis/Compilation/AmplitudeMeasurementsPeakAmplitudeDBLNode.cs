/*
 * Compiler-side node for the double-precision peak amplitude measurement. It is created from a
 * source-model call's target and copied via CopyNodeInto into new parents. In type propagation it
 * lets the base finish, then requires L0 to be connected and recommends connections for R0–R2, L4
 * and R4. It reports the peak amplitude overload group and a sub-ID from its own type name.
 */
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class AmplitudeMeasurementsPeakAmplitudeDBLNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Only viMethodCall.Target flows into the base; a null viMethodCall fails on that member
        /// access.
        /// </summary>
        public AmplitudeMeasurementsPeakAmplitudeDBLNode(global::NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsPeakAmplitudeDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        protected AmplitudeMeasurementsPeakAmplitudeDBLNode(Node parentNode, AmplitudeMeasurementsPeakAmplitudeDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // A clone made with the protected copy constructor stays this type rather than the
            // base type.
            return new AmplitudeMeasurementsPeakAmplitudeDBLNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // The base propagation is awaited to completion before any terminal test runs. L0 gets
            // the required test and the other five only the recommended one.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }

        public string OverloadGroup{get { return "NI:Analysis:Signal Processing:Amplitude Measurements Peak Amplitude".NotLocalized(); }}
        /// <summary>
        /// Type name qualified by namespace; it is unique per class, while OverloadGroup is shared
        /// across the peak amplitude nodes.
        /// </summary>
        public string OverloadGroupSubId { get { return typeof(AmplitudeMeasurementsPeakAmplitudeDBLNode).ToString(); } }
        public Node OriginalNode { get; set; }
    }
}
