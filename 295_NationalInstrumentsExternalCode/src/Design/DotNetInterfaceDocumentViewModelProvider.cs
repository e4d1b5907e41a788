/*
 * Exports a view-model provider for the DotNetInterfaceDocumentEditorView that maps
 * DotNetInterfaceDefinition model elements to DotNetInterfaceViewModel instances.
 */
using System.ComponentModel.Composition;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// Provides the view-model for the .NET Interface document.
    /// </summary>
    [PartMetadata("RootContainer", "")]
    [ExportProvideViewModels(typeof(DotNetInterfaceDocumentEditorView), "NationalInstruments.ExternalCode.SourceModel")]
    internal class DotNetInterfaceDocumentViewModelProvider : ViewModelProvider
    {
        /// <inheritdoc />
        protected override void AddSupportedModels()
        {
            // Each definition gets its own new view model, whose constructor builds and populates
            // the source table data right away.
            AddSupportedModel<DotNetInterfaceDefinition>(e => new DotNetInterfaceViewModel(e));
        }
    }
}
