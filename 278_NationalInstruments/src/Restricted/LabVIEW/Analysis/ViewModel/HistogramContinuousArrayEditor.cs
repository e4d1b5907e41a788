/*
 * Defines two editors for continuous double-array histograms, one single-channel and one
 * multiple-channel. Both derive directly from HistogramEditor, not from a shared intermediate
 * class.
 */
using System.ComponentModel;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel;


namespace NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class HistogramContinuousDblArraySingleChannelEditor : HistogramEditor
    {
        /// <summary>
        /// Passes the model on unchanged and adds no state or checks here.
        /// </summary>
        public HistogramContinuousDblArraySingleChannelEditor(BaseAnalysisNode model) : base(model) { }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class HistogramContinuousDblArrayMultipleChannelEditor : HistogramEditor
    {
        public HistogramContinuousDblArrayMultipleChannelEditor(BaseAnalysisNode model) : base(model) { }
    }
}
