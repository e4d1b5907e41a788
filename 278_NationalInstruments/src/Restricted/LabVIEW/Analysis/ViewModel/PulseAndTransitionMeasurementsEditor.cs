/*
 * Defines an editor for pulse and transition measurements over BaseAnalysisEditor, plus
 * single-channel and multiple-channel subclasses. Each class has only a constructor that forwards
 * the BaseAnalysisNode model, so all their behavior is inherited from the base editor.
 */
using System.ComponentModel;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel;


namespace NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PulseAndTransitionMeasurementsEditor : BaseAnalysisEditor
    {
        public PulseAndTransitionMeasurementsEditor(BaseAnalysisNode model) : base(model) { }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PulseAndTransitionMeasurementsSingleChannelEditor : PulseAndTransitionMeasurementsEditor
    {
        public PulseAndTransitionMeasurementsSingleChannelEditor(BaseAnalysisNode model) : base(model) { }
    }

    /// <summary>
    /// Behaves the same as the single-channel subclass; only the concrete type tells them apart.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PulseAndTransitionMeasurementsMultipleChannelEditor : PulseAndTransitionMeasurementsEditor
    {
        public PulseAndTransitionMeasurementsMultipleChannelEditor(BaseAnalysisNode model) : base(model) { }
    }
}
