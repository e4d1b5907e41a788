/*
 * Registers how a view model is created for the shared library document editor view, for each of
 * three model types. A library definition gets a SharedLibraryViewModel, an entry point gets a
 * SharedLibraryEntryPointViewModel, and a parameter gets a SharedLibraryParameterViewModel. Each
 * factory passes the model element straight to that view model's constructor.
 */
using NationalInstruments.Shell;
using NationalInstruments.ExternalCode.SourceModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// This class to handle the creation and sharing of the view time entities used by the
    /// <see cref="SharedLibraryDocumentEditorView"/>.
    /// </summary>
    [PartMetadata("RootContainer", "")]
    [ExportProvideViewModels(typeof(SharedLibraryDocumentEditorView), "NationalInstruments.ExternalCode.SourceModel")]
    [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Disposed by viewmodel")]
    internal class SharedLibraryViewModelProvider : ViewModelProvider
    {
        protected override void AddSupportedModels()
        {
            AddSupportedModel<SharedLibraryDefinition>(e => new SharedLibraryViewModel(e));
            AddSupportedModel<SharedLibraryEntryPoint>(e => new SharedLibraryEntryPointViewModel(e));
            AddSupportedModel<SharedLibraryParameter>(e => new SharedLibraryParameterViewModel(e));
        }
    }
}
