/*
 * Groups a resample editor derived from BaseAnalysisEditor with its single-channel and
 * multiple-channel subclasses. The subclasses add nothing beyond forwarding constructors.
 */
using System.ComponentModel;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel;


namespace NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ResampleEditor : BaseAnalysisEditor
    {
        public ResampleEditor(BaseAnalysisNode model) : base(model) { }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ResampleSingleChannelEditor : ResampleEditor
    {
        /// <summary>
        /// Takes the same model type as its parent and passes it up unchanged.
        /// </summary>
        public ResampleSingleChannelEditor(BaseAnalysisNode model) : base(model) { }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ResampleMultipleChannelEditor : ResampleEditor
    {
        public ResampleMultipleChannelEditor(BaseAnalysisNode model) : base(model) { }
    }
}
