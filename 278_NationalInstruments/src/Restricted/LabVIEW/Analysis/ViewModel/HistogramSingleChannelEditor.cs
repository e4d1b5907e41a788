/*
 * Single-channel histogram editor that adds nothing to HistogramEditor; its constructor only
 * passes the analysis node up.
 */
using NationalInstruments.Restricted.Analysis.SourceModel;
using System.ComponentModel;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class HistogramSingleChannelEditor : HistogramEditor
    {
        public HistogramSingleChannelEditor(BaseAnalysisNode model)
            : base(model)
        {
        }
    }
}
