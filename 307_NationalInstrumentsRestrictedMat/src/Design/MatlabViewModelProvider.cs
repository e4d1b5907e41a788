using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Matlab.Design
{
    /// <summary>
    /// Provides view model objects of the <see cref="MatlabViewModel"/> type for documents of the type <see cref="MatlabDocumentEditor"/>.
    /// </summary>
    [ExportProvideViewModels(typeof(MatlabDocumentEditor))]
    public class MatlabViewModelProvider : ViewModelProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MatlabViewModelProvider"/>.
        /// </summary>
        public MatlabViewModelProvider()
        {
            // Every MatlabDefinition gets its own new MatlabViewModel, which builds its data
            // source at construction.
            AddSupportedModel<MatlabDefinition>(e => new MatlabViewModel(e));
        }
    }
}
