using System.ComponentModel.Composition;
using NationalInstruments.Shell;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model provider for VIServer models.
    /// </summary>
    [ExportProvideViewModels(typeof(VIDiagramControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class VIServerViewModelProvider : ViewModelProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VIServerViewModelProvider"/> class.
        /// </summary>
        public VIServerViewModelProvider()
        {
            // Maps each VI server model type to its view model for the diagram control. A model
            // type not listed here gets no view model from this provider.
            AddSupportedModel<RunVI>(e => new RunVIViewModel(e));
            AddSupportedModel<AbortVI>(e => new AbortVIViewModel(e));
            AddSupportedModel<PauseVI>(e => new PauseVIViewModel(e));
            AddSupportedModel<GetControlValue>(e => new GetControlValueViewModel(e));
            AddSupportedModel<SetControlValue>(e => new SetControlValueViewModel(e));
        }
    }
}
