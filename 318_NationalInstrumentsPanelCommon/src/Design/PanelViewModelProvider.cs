/*
 * Registers three view-model providers, each exported for one kind of document edit control, that
 * map panel-related model types to their view-model constructors. PanelViewModelProvider also
 * attaches a runnable-UI secondary view model to each new view model whose model is a text, image
 * or shape model. It picks the Path, Text or Image subclass when one applies and otherwise uses
 * the base RunnableUIViewModel.
 */
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.PanelCommon.Design
{
    #region PanelViewModelProvider

    /// <summary>
    /// Creates view models for models in the panel common package.
    /// </summary>
    [PartMetadata("RootContainer", "")]
    [ExportProvideViewModels(typeof(PanelDocumentEditControl), "NationalInstruments.PanelCommon.SourceModel")]
    public class PanelViewModelProvider : ViewModelProvider
    {
        /// <summary>
        /// Creates the derived view model for the specified model.
        /// </summary>
        protected override void AddSupportedModels()
        {
            // Maps each panel model type to the view model that the edit control creates for it.
            AddSupportedModel((ArrayViewerModel e) => new ArrayViewerViewModel(e));
            AddSupportedModel((LabelModel e) => new LabelViewModel(e));
            AddSupportedModel((ClusterModel e) => new ClusterViewModel(e));
        }

        /// <inheritdoc/>
        public override void OnAnyViewModelCreated(Element model, IElementViewModel viewModel)
        {
            base.OnAnyViewModelCreated(model, viewModel);

            // Only text, image and shape models get a runnable-UI service, as
            // RunnableUIViewModel.IsRunnableUIViewModelSupported decides.
            if (RunnableUIViewModel.IsRunnableUIViewModelSupported(model))
            {
                // The branches are tested in order and the first match wins, so a model matching
                // more than one type gets the earlier service.
                if (model is PathModel)
                {
                    viewModel.AttachService(new PathRunnableUIViewModel(model, viewModel));
                }
                else if (model is TextModel)
                {
                    viewModel.AttachService(new TextRunnableUIViewModel(model, viewModel));
                }
                else if (model is ImageModel)
                {
                    viewModel.AttachService(new ImageRunnableUIViewModel(model, viewModel));
                }
                else
                {
                    // Remaining supported models get the base service, which writes runtime
                    // bounds, visibility and theme brushes back to the model.
                    viewModel.AttachService(new RunnableUIViewModel(model, viewModel));
                }
            }
        }
    }
    #endregion

    #region GuidelineModelViewModelProvider

    /// <summary>
    /// Creates view models for models in the panel common package.
    /// </summary>
    [PartMetadata("RootContainer", "")]
    [ExportProvideViewModels(typeof(DocumentEditControl), "NationalInstruments.SourceModel.GuidelineModel")]
    public class GuidelineModelViewModelProvider : ViewModelProvider
    {
        protected override void AddSupportedModels()
        {
            AddSupportedModel((GuidelineModel e) => new GuidelineViewModel((GuidelineModel)e));
        }
    }
    #endregion

    #region CommonPanelViewModelProvider

    /// <summary>
    /// Supplies the control-definition panel view model for the control definition edit control.
    /// </summary>
    [PartMetadata("RootContainer", "")]
    [ExportProvideViewModels(typeof(ControlDefinitionDocumentEditControl), "NationalInstruments.PanelCommon.SourceModel")]
    public class CommonPanelViewModelProvider : ViewModelProvider
    {
        protected override void AddSupportedModels()
        {
            AddSupportedModel((ControlDefinitionPanelModel e) => new ControlDefinitionPanelViewModel(e));
        }
    }
    #endregion
}
