using NationalInstruments.VI.SourceModel;
using System.ComponentModel.Composition;
using NationalInstruments.Shell;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// The base view-model provider for the VI environment.
    /// </summary>
    [Export(typeof(IProvideViewModels))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ExportProvideViewModels(typeof(VIDiagramControl))]
    public class VIBaseViewModelProvider : ViewModelProvider
    {
        /// <summary>
        /// Constructs a new <see cref="VIBaseViewModelProvider"/>.
        /// </summary>
        public VIBaseViewModelProvider()
        {
            // Each registration maps a model type to the factory that builds its view-model on a
            // VIDiagramControl.
            AddSupportedModel<BuildWaveformNode>((BuildWaveformNode e) => new BuildWaveformNodeViewModel(e));
            // Feedback nodes get FeedbackNodeEditor, which supplies their count label, images and
            // delay command.
            AddSupportedModel<FeedbackNode>((FeedbackNode e) => new FeedbackNodeEditor(e));
        }
    }
}
