/*
 * Single-channel curve fitting editor that adds nothing to CurveFittingEditor; its constructor
 * only passes the node up.
 */
using NationalInstruments.Restricted.Analysis.SourceModel;
using System.ComponentModel;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class CurveFittingSingleChannelEditor : CurveFittingEditor
    {
        public CurveFittingSingleChannelEditor(BaseAnalysisNode model)
            : base(model)
        {
        }
    }
}
