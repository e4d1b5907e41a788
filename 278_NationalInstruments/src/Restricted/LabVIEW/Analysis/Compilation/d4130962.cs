using System;
using System.Threading.Tasks;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using static NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    /// <summary>
    /// This is one of three FFT Spectrum Real-Im Continuous overloads that share one group string
    /// and are told apart by their type names.
    /// </summary>
    internal class FFTSpectrumRealImContinuousCDBArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The source model node has the same simple name as this class, so the parameter type is
        /// fully qualified. Only its Target is passed to the base class; the model node itself is
        /// not kept.
        /// </summary>
        public FFTSpectrumRealImContinuousCDBArrayNode(NationalInstruments.Analysis.SourceModel.FFTSpectrumRealImContinuousCDBArrayNode viMethodCall, NationalInstruments.Dfir.Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// This is the copy constructor, reached only through CopyNodeInto. It adds no state of its
        /// own, so everything that gets copied is handled by the base copy constructor.
        /// </summary>
        protected FFTSpectrumRealImContinuousCDBArrayNode(NationalInstruments.Dfir.Node parentNode, FFTSpectrumRealImContinuousCDBArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NodeCopyInfo copyInfo)
        {
            // This constructs the concrete type, not the base type. A copy therefore keeps this
            // class's overload group, sub id and terminal checks.
            return new FFTSpectrumRealImContinuousCDBArrayNode(newParentNode, this, copyInfo);
        }



        /// /// <inheritdoc/>///
        public override async Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The logic below interacts with the typepropagation engine, which means this node
            // cannot typepropagate asynchronously, so we need to wait until base code has been executed and synchronize.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // L0 is the only terminal flagged as required. Every other name below is only
            // recommended, so leaving one of them unwired is reported but does not count as a
            // missing required input.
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
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
        }

        #region ItemTemplate
        /// IOverloadGroup member area
        /// <summary>
        /// Returns a string that is used to identify an overload group
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FFT Spectrum Real-Im Continuous");
        /// <summary>
        /// Overload group sub Id.
        /// </summary>
        public string OverloadGroupSubId => typeof(FFTSpectrumRealImContinuousCDBArrayNode).ToString();
        /// <summary>
        /// Return the orginal node if the implementing node was created by a jit substitution.
        /// </summary>
        public NationalInstruments.Dfir.Node OriginalNode
        {
            get;
            set;
        }
        #endregion
    }

    internal class FFTSpectrumRealImContinuous2DDBLArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The constructor takes the source model node of the same name and passes only its Target
        /// to the base class.
        /// </summary>
        public FFTSpectrumRealImContinuous2DDBLArrayNode(NationalInstruments.Analysis.SourceModel.FFTSpectrumRealImContinuous2DDBLArrayNode viMethodCall, NationalInstruments.Dfir.Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected FFTSpectrumRealImContinuous2DDBLArrayNode(NationalInstruments.Dfir.Node parentNode, FFTSpectrumRealImContinuous2DDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NodeCopyInfo copyInfo)
        {
            // This must construct the concrete type so a copied node keeps its group and checks.
            return new FFTSpectrumRealImContinuous2DDBLArrayNode(newParentNode, this, copyInfo);
        }



        /// /// <inheritdoc/>///
        public override async Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The logic below interacts with the typepropagation engine, which means this node
            // cannot typepropagate asynchronously, so we need to wait until base code has been executed and synchronize.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // L0 is the required input, as in the other FFT overloads. The remaining eleven names
            // are only recommended.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }

        #region ItemTemplate
        /// IOverloadGroup member area
        /// <summary>
        /// Returns a string that is used to identify an overload group
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FFT Spectrum Real-Im Continuous");
        /// <summary>
        /// Overload group sub Id.
        /// </summary>
        public string OverloadGroupSubId => typeof(FFTSpectrumRealImContinuous2DDBLArrayNode).ToString();
        /// <summary>
        /// Return the orginal node if the implementing node was created by a jit substitution.
        /// </summary>
        public NationalInstruments.Dfir.Node OriginalNode
        {
            get;
            set;
        }
        #endregion
    }

    internal class FFTSpectrumRealImContinuous2DCDBArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The constructor takes the source model node of the same name and passes only its Target
        /// to the base class.
        /// </summary>
        public FFTSpectrumRealImContinuous2DCDBArrayNode(NationalInstruments.Analysis.SourceModel.FFTSpectrumRealImContinuous2DCDBArrayNode viMethodCall, NationalInstruments.Dfir.Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected FFTSpectrumRealImContinuous2DCDBArrayNode(NationalInstruments.Dfir.Node parentNode, FFTSpectrumRealImContinuous2DCDBArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NodeCopyInfo copyInfo)
        {
            // This must construct the concrete type so a copied node keeps its group and checks.
            return new FFTSpectrumRealImContinuous2DCDBArrayNode(newParentNode, this, copyInfo);
        }



        /// /// <inheritdoc/>///
        public override async Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The logic below interacts with the typepropagation engine, which means this node
            // cannot typepropagate asynchronously, so we need to wait until base code has been executed and synchronize.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }

        #region ItemTemplate
        /// IOverloadGroup member area
        /// <summary>
        /// Returns a string that is used to identify an overload group
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FFT Spectrum Real-Im Continuous");
        /// <summary>
        /// Overload group sub Id.
        /// </summary>
        public string OverloadGroupSubId => typeof(FFTSpectrumRealImContinuous2DCDBArrayNode).ToString();
        /// <summary>
        /// Return the orginal node if the implementing node was created by a jit substitution.
        /// </summary>
        public NationalInstruments.Dfir.Node OriginalNode
        {
            get;
            set;
        }
        #endregion
    }

    /// <summary>
    /// This Butterworth lowpass node is in its own overload group, with L0 as its only required
    /// input.
    /// </summary>
    internal class ButterworthLowpassFilterCDBArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The constructor takes the source model node of the same name and passes only its Target
        /// to the base class.
        /// </summary>
        public ButterworthLowpassFilterCDBArrayNode(NationalInstruments.Analysis.SourceModel.ButterworthLowpassFilterCDBArrayNode viMethodCall, NationalInstruments.Dfir.Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected ButterworthLowpassFilterCDBArrayNode(NationalInstruments.Dfir.Node parentNode, ButterworthLowpassFilterCDBArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NodeCopyInfo copyInfo)
        {
            // This must construct the concrete type so a copied node keeps its group and checks.
            return new ButterworthLowpassFilterCDBArrayNode(newParentNode, this, copyInfo);
        }



        /// /// <inheritdoc/>///
        public override async Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The logic below interacts with the typepropagation engine, which means this node
            // cannot typepropagate asynchronously, so we need to wait until base code has been executed and synchronize.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // L0 is the only required input for this filter.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
        }

        #region ItemTemplate
        /// IOverloadGroup member area
        /// <summary>
        /// Returns a string that is used to identify an overload group
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Butterworth Lowpass Filter");
        /// <summary>
        /// Overload group sub Id.
        /// </summary>
        public string OverloadGroupSubId => typeof(ButterworthLowpassFilterCDBArrayNode).ToString();
        /// <summary>
        /// Return the orginal node if the implementing node was created by a jit substitution.
        /// </summary>
        public NationalInstruments.Dfir.Node OriginalNode
        {
            get;
            set;
        }
        #endregion
    }

    internal class ButterworthHighpassFilterCDBArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The constructor takes the source model node of the same name and passes only its Target
        /// to the base class.
        /// </summary>
        public ButterworthHighpassFilterCDBArrayNode(NationalInstruments.Analysis.SourceModel.ButterworthHighpassFilterCDBArrayNode viMethodCall, NationalInstruments.Dfir.Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected ButterworthHighpassFilterCDBArrayNode(NationalInstruments.Dfir.Node parentNode, ButterworthHighpassFilterCDBArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NodeCopyInfo copyInfo)
        {
            // This must construct the concrete type so a copied node keeps its group and checks.
            return new ButterworthHighpassFilterCDBArrayNode(newParentNode, this, copyInfo);
        }



        /// /// <inheritdoc/>///
        public override async Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The logic below interacts with the typepropagation engine, which means this node
            // cannot typepropagate asynchronously, so we need to wait until base code has been executed and synchronize.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
        }

        #region ItemTemplate
        /// IOverloadGroup member area
        /// <summary>
        /// Returns a string that is used to identify an overload group
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Butterworth Highpass Filter");
        /// <summary>
        /// Overload group sub Id.
        /// </summary>
        public string OverloadGroupSubId => typeof(ButterworthHighpassFilterCDBArrayNode).ToString();
        /// <summary>
        /// Return the orginal node if the implementing node was created by a jit substitution.
        /// </summary>
        public NationalInstruments.Dfir.Node OriginalNode
        {
            get;
            set;
        }
        #endregion
    }

    internal class ButterworthBandpassFilterCDBArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The constructor takes the source model node of the same name and passes only its Target
        /// to the base class.
        /// </summary>
        public ButterworthBandpassFilterCDBArrayNode(NationalInstruments.Analysis.SourceModel.ButterworthBandpassFilterCDBArrayNode viMethodCall, NationalInstruments.Dfir.Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected ButterworthBandpassFilterCDBArrayNode(NationalInstruments.Dfir.Node parentNode, ButterworthBandpassFilterCDBArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NodeCopyInfo copyInfo)
        {
            // This must construct the concrete type so a copied node keeps its group and checks.
            return new ButterworthBandpassFilterCDBArrayNode(newParentNode, this, copyInfo);
        }



        /// /// <inheritdoc/>///
        public override async Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The logic below interacts with the typepropagation engine, which means this node
            // cannot typepropagate asynchronously, so we need to wait until base code has been executed and synchronize.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // The bandpass filter checks the lowpass and highpass list plus L2, which makes nine
            // terminals in all, with L0 still the only required one.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            // L2 is checked only by this filter among the Butterworth nodes.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
        }

        #region ItemTemplate
        /// IOverloadGroup member area
        /// <summary>
        /// Returns a string that is used to identify an overload group
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Butterworth Bandpass Filter");
        /// <summary>
        /// Overload group sub Id.
        /// </summary>
        public string OverloadGroupSubId => typeof(ButterworthBandpassFilterCDBArrayNode).ToString();
        /// <summary>
        /// Return the orginal node if the implementing node was created by a jit substitution.
        /// </summary>
        public NationalInstruments.Dfir.Node OriginalNode
        {
            get;
            set;
        }
        #endregion
    }
}
