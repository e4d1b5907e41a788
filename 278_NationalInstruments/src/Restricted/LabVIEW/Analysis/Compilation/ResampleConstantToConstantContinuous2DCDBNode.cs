/*
 * Builds and copies the dataflow graph node for the two-dimensional overload of the
 * constant-to-constant continuous resample analysis call. The public constructor takes the
 * matching source-model node's Target, and CopyNodeInto uses the protected constructor to rebuild
 * the node under a new parent. DoTypePropagationAsync lets the base class propagate types first,
 * then tests eleven terminals: L0 with the required check and the other ten with the recommended
 * check. The two IOverloadGroup properties pair a group name shared with the other continuous
 * variants with an identifier unique to this class.
 */
using System;
using NationalInstruments.Core;
using System.Threading.Tasks;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class ResampleConstantToConstantContinuous2DCDBNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Target is read while the base constructor's arguments are evaluated, so a null
        /// viMethodCall throws NullReferenceException before any base initialization runs.
        /// </summary>
        public ResampleConstantToConstantContinuous2DCDBNode(NationalInstruments.Analysis.SourceModel.ResampleConstantToConstantContinuous2DCDBNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected ResampleConstantToConstantContinuous2DCDBNode(Node parentNode, ResampleConstantToConstantContinuous2DCDBNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo) 
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Constructing this concrete type, not the base, means every copy keeps this class's
            // terminal checks and overload identity.
            return new ResampleConstantToConstantContinuous2DCDBNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node,
            ITypePropagationAccessor typePropagationAccessor,
            NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            // Awaiting the base first means the terminal tests below run only after base
            // propagation finishes, and not at all if it throws.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            
            // This variant is the only continuous one that also tests R1, next to B0 and B1.
            this.GetTerminalByName("L0").TestRequiredTerminalConnected();
            this.GetTerminalByName("L1").TestRecommendedTerminalConnected();
            this.GetTerminalByName("L2").TestRecommendedTerminalConnected();
            this.GetTerminalByName("L3").TestRecommendedTerminalConnected();
            this.GetTerminalByName("L4").TestRecommendedTerminalConnected();
            this.GetTerminalByName("T0").TestRecommendedTerminalConnected();
            this.GetTerminalByName("R0").TestRecommendedTerminalConnected();
            this.GetTerminalByName("R1").TestRecommendedTerminalConnected();
            this.GetTerminalByName("R4").TestRecommendedTerminalConnected();
            this.GetTerminalByName("B0").TestRecommendedTerminalConnected();
            this.GetTerminalByName("B1").TestRecommendedTerminalConnected();
        }
        
        public string OverloadGroup
        {
            // The same literal appears in the multiple- and single-channel continuous nodes, so
            // changing only this copy makes their group names differ.
            get { return "NI:Analysis:Signal Processing:Resample Constant to Constant Continuous".NotLocalized(); }
        }

        public string OverloadGroupSubId
        {
            // Type.ToString returns the namespace-qualified name, here
            // "NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ResampleConstantToConstantContinuous2DCDBNode",
            // so the sub-id differs from every sibling class in the shared group.
            get { return typeof(ResampleConstantToConstantContinuous2DCDBNode).ToString();}
        }

        public Node OriginalNode { get; set; }
    }
}
