/*
 * Array variant of CurveFittingEditor with no added members; its constructor only passes the
 * analysis node up.
 */
using NationalInstruments.Restricted.Analysis.SourceModel;
using System.ComponentModel;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class CurveFittingArrayEditor : CurveFittingEditor
    {
        public CurveFittingArrayEditor(BaseAnalysisNode model)
            : base(model)
        {
        }
    }
}
