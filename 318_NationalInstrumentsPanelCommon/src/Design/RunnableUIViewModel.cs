using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Service that provides the basic functionality of setting the runtime model back to source model.
    /// </summary>
    public class RunnableUIViewModel : SecondaryElementViewModel, IRunnableUIViewModel
    {
        /// <summary>
        /// Constructor for the runnable UI view model.
        /// </summary>
        /// <param name="model">The element we are attaching the service to.</param>
        /// <param name="primaryViewModel">The primary view model.</param>
        public RunnableUIViewModel(Element model, IElementViewModel primaryViewModel)
            : base(model, primaryViewModel)
        {
        }

        /// <inheritdoc />
        public virtual void OnRunFinished(PlatformVisual runtimeVisual)
        {
            var visualModel = Model as VisualModel;

            // The view model's minimum size limits the bounds copied back, or no limit if the
            // primary view model does not provide one.
            var viewModelWithMinimumSize = PrimaryViewModel as IViewElementViewModel;
            RunnableUIViewModelHelper.SetRuntimeVisualBoundsToModel(
                runtimeVisual,
                visualModel,
                viewModelWithMinimumSize != null ? viewModelWithMinimumSize.MinimumSize : SMSize.Empty);
            RunnableUIViewModelHelper.ResetRuntimeVisibilityOnView(runtimeVisual, visualModel);
            RunnableUIViewModelHelper.UpdateModelThemeBrushesFromView(visualModel, runtimeVisual.AsFrameworkElement);
        }

        /// <summary>
        /// Determines whether the given model gets a runnable UI view model.
        /// </summary>
        /// <param name="model">The model to check.</param>
        /// <returns>True for text, image and shape models.</returns>
        public static bool IsRunnableUIViewModelSupported(Element model)
        {
            // Path, text and image models are matched here through these base kinds and get
            // specialized services in the provider.
            return model is TextModel || model is ImageModel || model is ShapeModel;
        }
    }
}
