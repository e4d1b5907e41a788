/*
 * Multiple-channel signal correlation editor deriving straight from BaseAnalysisEditor, with no
 * intermediate class; it only forwards the node.
 */
using NationalInstruments.Restricted.Analysis.SourceModel;
using System.ComponentModel;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class SignalCorrelationMultipleChannelEditor : BaseAnalysisEditor
    {
        public SignalCorrelationMultipleChannelEditor(BaseAnalysisNode model)
            : base(model)
        {
        }
    }
}
