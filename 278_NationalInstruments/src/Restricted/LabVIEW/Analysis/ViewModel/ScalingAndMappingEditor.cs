/*
 * Declares a scaling-and-mapping editor on BaseAnalysisEditor, with single-channel and
 * multiple-channel subclasses that inherit it without change.
 */
using System.ComponentModel;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel;


namespace NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel
{
    /// <summary>
    /// Public, but hidden from code-completion listings by EditorBrowsable(Never). This affects
    /// tooling only, not what callers may reference.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ScalingAndMappingEditor : BaseAnalysisEditor
    {
        public ScalingAndMappingEditor(BaseAnalysisNode model) : base(model) { }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ScalingAndMappingSingleChannelEditor : ScalingAndMappingEditor
    {
        public ScalingAndMappingSingleChannelEditor(BaseAnalysisNode model) : base(model) { }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ScalingAndMappingMultipleChannelEditor : ScalingAndMappingEditor
    {
        public ScalingAndMappingMultipleChannelEditor(BaseAnalysisNode model) : base(model) { }
    }
}
