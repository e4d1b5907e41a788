/*
 * Single-channel signal correlation editor deriving straight from BaseAnalysisEditor, with no
 * intermediate class; it only forwards the node.
 */
using NationalInstruments.Restricted.Analysis.SourceModel;
using System.ComponentModel;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class SignalCorrelationSingleChannelEditor : BaseAnalysisEditor
    {
        public SignalCorrelationSingleChannelEditor(BaseAnalysisNode model)
            : base(model)
        {
        }
    }
}
