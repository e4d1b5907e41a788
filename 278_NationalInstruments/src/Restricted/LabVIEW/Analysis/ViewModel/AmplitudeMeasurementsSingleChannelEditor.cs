/*
 * Single-channel amplitude measurements editor with no behavior of its own; it forwards the
 * analysis node to AmplitudeMeasurementsEditor and inherits everything else.
 */
using NationalInstruments.Restricted.Analysis.SourceModel;
using System.ComponentModel;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class AmplitudeMeasurementsSingleChannelEditor : AmplitudeMeasurementsEditor
    {
        public AmplitudeMeasurementsSingleChannelEditor(BaseAnalysisNode model)
            : base(model)
        {
        }
    }
}
