/*
 * Builds the qualified-name identifiers for eight Butterworth filter method calls: lowpass,
 * highpass, bandpass and bandstop, each in a single-channel and a multiple-channel form. Each call
 * name comes from the static import of AnalysisMethodCallNames and passes through
 * PaletteElement.CreateQualifiedNameIdentifier. Being static readonly, the fields are computed
 * once when the type initializes, shared by every instance of the view model, and never
 * reassigned.
 */
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using static NationalInstruments.Analysis.SourceModel.AnalysisMethodCallNames;
using TPStrings = NationalInstruments.Analysis.Design.TestPanel.Resources.TPStrings;

namespace NationalInstruments.Restricted.Analysis.Design
{
    public partial class FilterTestPanelViewModel : BaseAnalysisTestPanelViewModel
    {
        /// <summary>
        /// The unqualified argument resolves through the static using of AnalysisMethodCallNames.
        /// The same pattern repeats for each filter type and channel variant below, so a new
        /// variant needs its own field here.
        /// </summary>
        private static readonly string ButterworthLowpassFilterSingleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(ButterworthLowpassFilterSingleChannel);
        private static readonly string ButterworthLowpassFilterMultipleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(ButterworthLowpassFilterMultipleChannel);
        private static readonly string ButterworthHighpassFilterSingleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(ButterworthHighpassFilterSingleChannel);
        private static readonly string ButterworthHighpassFilterMultipleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(ButterworthHighpassFilterMultipleChannel);
        private static readonly string ButterworthBandpassFilterSingleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(ButterworthBandpassFilterSingleChannel);
        private static readonly string ButterworthBandpassFilterMultipleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(ButterworthBandpassFilterMultipleChannel);
        private static readonly string ButterworthBandstopFilterSingleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(ButterworthBandstopFilterSingleChannel);
        private static readonly string ButterworthBandstopFilterMultipleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(ButterworthBandstopFilterMultipleChannel);
    }
}
