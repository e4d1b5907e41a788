/*
 * Compiler-side node for the single-channel CDB form of FFT Spectrum Real-Im Continuous. It is
 * created from the Target of its source-model call, and it copies itself as the same type. During
 * type propagation it awaits the base and then tests which terminals are connected. Its overload
 * group string matches that of the other Continuous nodes, and its type name sets it apart within
 * the group.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using NationalInstruments;
using NationalInstruments.Core;

using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using static NationalInstruments.Core.LocalizationHelpers;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class FFTSpectrumRealImContinuousSingleChannelCDBNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The source-model type needs its full namespace here, since the unqualified name resolves
        /// to this compilation class. Only the call's Target goes on to the base.
        /// </summary>
        public FFTSpectrumRealImContinuousSingleChannelCDBNode(
            NationalInstruments.Analysis.SourceModel.FFTSpectrumRealImContinuousSingleChannelCDBNode viMethodCall,
            Node parentNode,
            PluginNodeTerminalInfo terminalInfo
            )
            : base( viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected FFTSpectrumRealImContinuousSingleChannelCDBNode(Node parentNode, FFTSpectrumRealImContinuousSingleChannelCDBNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(parentNode, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// The copy is made with the protected constructor so it keeps this exact type instead of
        /// losing the overrides below.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
            => new FFTSpectrumRealImContinuousSingleChannelCDBNode(newParentNode, this, copyInfo);

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // The tests follow the awaited base call. L0 must be wired, while L3, L4, T0 to T2 and
            // R0 to R4, ten terminals in all, are only recommended; B0 is not tested.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }

        public string OverloadGroup => NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FFT Spectrum Real-Im Continuous");
        /// <summary>
        /// Sub-id is the full type name,
        /// NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumRealImContinuousSingleChannelCDBNode,
        /// which tells this node apart from the other members of the shared group.
        /// </summary>
        public string OverloadGroupSubId => typeof(FFTSpectrumRealImContinuousSingleChannelCDBNode).ToString();
        public Node OriginalNode { get; set; }
    }
}
