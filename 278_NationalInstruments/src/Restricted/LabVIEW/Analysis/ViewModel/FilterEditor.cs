/*
 * Common base of the filter editors; it adds nothing and forwards the analysis node to
 * BaseAnalysisEditor.
 */
using NationalInstruments.Restricted.Analysis.SourceModel;
using System.ComponentModel;
namespace NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class FilterEditor : BaseAnalysisEditor
    {
        public FilterEditor(BaseAnalysisNode model)
            : base(model)
        {
        }
    }
}
