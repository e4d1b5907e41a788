/*
 * Common base of the histogram editors; it adds nothing and forwards the node to
 * BaseAnalysisEditor.
 */
using NationalInstruments.Restricted.Analysis.SourceModel;
using System.ComponentModel;
namespace NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class HistogramEditor : BaseAnalysisEditor
    {
        public HistogramEditor(BaseAnalysisNode model)
            : base(model)
        {
        }
    }
}
