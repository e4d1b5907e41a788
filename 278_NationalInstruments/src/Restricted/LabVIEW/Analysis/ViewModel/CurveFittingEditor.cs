/*
 * Common base of the curve fitting editors; it adds nothing and forwards the node to
 * BaseAnalysisEditor.
 */
using NationalInstruments.Restricted.Analysis.SourceModel;
using System.ComponentModel;
namespace NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class CurveFittingEditor : BaseAnalysisEditor
    {
        public CurveFittingEditor(BaseAnalysisNode model)
            : base(model)
        {
        }
    }
}
