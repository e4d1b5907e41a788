/*
 * Declares a PID editor derived from BaseAnalysisEditor, together with single-channel and
 * multiple-channel subclasses of it.
 */
using System.ComponentModel;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel;


namespace NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PIDEditor : BaseAnalysisEditor
    {
        /// <summary>
        /// Forwards the model without inspecting it, so this constructor does no null or validity
        /// check of its own.
        /// </summary>
        public PIDEditor(BaseAnalysisNode model) : base(model) { }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PIDSingleChannelEditor : PIDEditor
    {
        public PIDSingleChannelEditor(BaseAnalysisNode model) : base(model) { }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PIDMultipleChannelEditor : PIDEditor
    {
        public PIDMultipleChannelEditor(BaseAnalysisNode model) : base(model) { }
    }
}
