/*
 * Builds a three-class editor family for the on/off controller: a base over BaseAnalysisEditor and
 * two channel-specific subclasses, none of which adds state.
 */
using System.ComponentModel;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel;


namespace NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class OnOffControllerEditor : BaseAnalysisEditor
    {
        public OnOffControllerEditor(BaseAnalysisNode model) : base(model) { }
    }

    /// <summary>
    /// Only its type separates it from the multiple-channel variant, since both inherit every
    /// member unchanged.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class OnOffControllerSingleChannelEditor : OnOffControllerEditor
    {
        public OnOffControllerSingleChannelEditor(BaseAnalysisNode model) : base(model) { }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class OnOffControllerMultipleChannelEditor : OnOffControllerEditor
    {
        public OnOffControllerMultipleChannelEditor(BaseAnalysisNode model) : base(model) { }
    }
}
