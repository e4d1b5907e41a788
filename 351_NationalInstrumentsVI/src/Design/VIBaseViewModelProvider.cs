/*
 * Registers view-model factories for VI source-model types in VIDiagramControl, mapping
 * BuildWaveform and FeedbackNode to their view-models.
 */
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Shell;
using System.ComponentModel.Composition;

namespace NationalInstruments.VI.Design
{
    /// <summary />
    [PartMetadata("RootContainer", "")]
    [ExportProvideViewModels(typeof(VIDiagramControl), "NationalInstruments.VI.SourceModel")]
    public class VIBaseViewModelProvider : ViewModelProvider
    {
        /// <summary />
        protected override void AddSupportedModels()
        {
            AddSupportedModel<BuildWaveform>(e => new BuildWaveformViewModel(e));
            // Each factory receives the model element and wraps it in a new view-model.
            AddSupportedModel<FeedbackNode>(e => new FeedbackNodeEditor(e));
        }
    }
}
