/*
 * Sets up a limit-testing editor on top of BaseAnalysisEditor, with single-channel and
 * multiple-channel subclasses. All three carry only a forwarding constructor.
 */
using System.ComponentModel;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel;


namespace NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel
{
    /// <summary>
    /// EditorBrowsable(Never) keeps these public types out of IntelliSense listings without
    /// limiting access to them.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class LimitTestingEditor : BaseAnalysisEditor
    {
        public LimitTestingEditor(BaseAnalysisNode model) : base(model) { }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class LimitTestingSingleChannelEditor : LimitTestingEditor
    {
        public LimitTestingSingleChannelEditor(BaseAnalysisNode model) : base(model) { }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class LimitTestingMultipleChannelEditor : LimitTestingEditor
    {
        public LimitTestingMultipleChannelEditor(BaseAnalysisNode model) : base(model) { }
    }
}
