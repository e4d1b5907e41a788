/*
 * Multiple-channel curve fitting editor that adds nothing to CurveFittingEditor; the constructor
 * only forwards the analysis node.
 */
using NationalInstruments.Restricted.Analysis.SourceModel;
using System.ComponentModel;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class CurveFittingMultipleChannelEditor : CurveFittingEditor
    {
        public CurveFittingMultipleChannelEditor(BaseAnalysisNode model)
            : base(model)
        {
        }
    }
}
