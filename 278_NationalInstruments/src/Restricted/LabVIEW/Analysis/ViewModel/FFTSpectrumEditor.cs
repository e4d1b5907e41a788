/*
 * Defines an FFT spectrum editor over BaseAnalysisEditor, plus single-channel and multiple-channel
 * subclasses of it. Each constructor hands its BaseAnalysisNode model straight to the base.
 */
using System.ComponentModel;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel;


namespace NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class FFTSpectrumEditor : BaseAnalysisEditor
    {
        public FFTSpectrumEditor(BaseAnalysisNode model) : base(model) { }
    }

    /// <summary>
    /// Adds no members, so the single and multiple variants differ only by their class type.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class FFTSpectrumSingleChannelEditor : FFTSpectrumEditor
    {
        public FFTSpectrumSingleChannelEditor(BaseAnalysisNode model) : base(model) { }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class FFTSpectrumMultipleChannelEditor : FFTSpectrumEditor
    {
        public FFTSpectrumMultipleChannelEditor(BaseAnalysisNode model) : base(model) { }
    }
}
