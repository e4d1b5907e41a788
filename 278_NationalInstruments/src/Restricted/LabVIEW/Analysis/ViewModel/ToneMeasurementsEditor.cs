/*
 * Declares a tone-measurements editor derived from BaseAnalysisEditor, plus single-channel and
 * multiple-channel subclasses of it. Each holds only a forwarding constructor.
 */
using System.ComponentModel;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel;


namespace NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ToneMeasurementsEditor : BaseAnalysisEditor
    {
        public ToneMeasurementsEditor(BaseAnalysisNode model) : base(model) { }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ToneMeasurementsSingleChannelEditor : ToneMeasurementsEditor
    {
        public ToneMeasurementsSingleChannelEditor(BaseAnalysisNode model) : base(model) { }
    }

    /// <summary>
    /// Neither channel subclass overrides anything, so both inherit any behavior added to
    /// ToneMeasurementsEditor.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ToneMeasurementsMultipleChannelEditor : ToneMeasurementsEditor
    {
        public ToneMeasurementsMultipleChannelEditor(BaseAnalysisNode model) : base(model) { }
    }
}
