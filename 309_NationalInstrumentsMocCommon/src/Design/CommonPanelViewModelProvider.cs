using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// A MEF exported class that provides ViewModels for a limited number of SourceModel.Element's
    /// specific to supporting the Common diagram artifacts that depend on UIModel with CGT Root model.
    /// </summary>
    [PartMetadata(PartMetadataConstants.RootContainer, "")]
    [ExportProvideViewModels(typeof(GTypeControlDefinitionDocumentEditControl), "NationalInstruments.MocCommon.SourceModel")]
    public class CommonPanelViewModelProvider : ViewModelProvider
    {
        /// <summary>
        /// <see cref="ViewModelProvider.AddSupportedModels()"/>
        /// </summary>
        protected override void AddSupportedModels()
        {
            // Only the panel model of a control definition document is mapped here; other elements
            // in that editor come from other providers.
            base.AddSupportedModel<GTypeControlDefinitionPanelModel>(e => new GTypeControlDefinitionPanelViewModel(e));
        }

        /// <inheritdoc />
        public override void OnAnyViewModelCreated(Element model, IElementViewModel viewModel)
        {
            // The type definition service is attached only while test code runs, so outside tests
            // this hook does nothing.
            if (GlobalTestingState.IsInTestCode)
            {
                IUIViewModel? uiViewModel = viewModel as IUIViewModel;
                // Both the UI view model cast and an attached edit control are required, because
                // the edit control info is read through it next.
                if (uiViewModel != null && viewModel.EditControl != null)
                {
                    // Limits the service to view models hosted in a control definition editor, not
                    // in ordinary documents.
                    if (viewModel.EditControl.DocumentEditControlViewModel.Info is GTypeControlDefinitionDocumentEditControlInfo)
                    {
                        ((IServiceAggregator)viewModel).AttachService(new TypeDefinitionControlViewModel(model, uiViewModel));
                    }
                }
            }
        }
    }
}
