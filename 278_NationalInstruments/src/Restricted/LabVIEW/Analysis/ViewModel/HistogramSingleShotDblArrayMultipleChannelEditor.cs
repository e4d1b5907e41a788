/*
 * Derives from HistogramEditor with no added members. Its constructor passes the analysis node up
 * unchanged, so it behaves exactly as HistogramEditor.
 */
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.VI.Design;
using System.ComponentModel;
namespace NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class HistogramSingleShotDblArrayMultipleChannelEditor : HistogramEditor
    {
        public HistogramSingleShotDblArrayMultipleChannelEditor(BaseAnalysisNode model)
            : base(model)
        {
        }
    }
}
