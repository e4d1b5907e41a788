/*
 * Derives from HistogramEditor with no added members; the constructor passes the analysis node up
 * unchanged.
 */
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.VI.Design;
using System.ComponentModel;
namespace NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class HistogramSingleShotDblArraySingleChannelEditor : HistogramEditor
    {
        public HistogramSingleShotDblArraySingleChannelEditor(BaseAnalysisNode model)
            : base(model)
        {
        }
    }
}
