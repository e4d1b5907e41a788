using NationalInstruments.Design;
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Matlab.Design
{
    /// <summary>
    /// Provides <see cref="IElementViewModel"/> instances for Matlab related data.
    /// </summary>
    [ExportProvideViewModels(typeof(SharedLibraryDocumentEditorView))]
    public class MatlabViewModelProvider : ViewModelProvider
    {
		/// <summary>
		/// Initializes a new instance of the <see cref="MatlabViewModelProvider"/> class.
		/// </summary>
		public MatlabViewModelProvider()
        {
            // Maps each Matlab model type to its view model for the shared library document
            // editor; the casts rely on the registration type.
            AddSupportedModel<MatlabDefinition>(e => new MatlabViewModel((MatlabDefinition)e));
            AddSupportedModel<MatlabEntryPoint>(e => new MatlabEntryPointViewModel((MatlabEntryPoint)e));
            AddSupportedModel<MatlabParameter>(e => new MatlabParameterViewModel((MatlabParameter)e));
        }
    }
}
