using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    // Written new (declared in no part; the panel view model provider attaches it to the view models of images): the
    // image kind of the run-finished service.

    /// <summary>
    /// Service that restores an image model's stretch, as well as its bounds and visibility, from its run-time visual
    /// once a run ends.
    /// </summary>
    public class ImageRunnableUIViewModel : RunnableUIViewModel
    {
        /// <summary>
        /// Constructor for the runnable UI view model.
        /// </summary>
        /// <param name="model">The element we are attaching the service to.</param>
        /// <param name="primaryViewModel">The primary view model.</param>
        public ImageRunnableUIViewModel(Element model, IElementViewModel primaryViewModel)
            : base(model, primaryViewModel)
        {
        }

        /// <inheritdoc />
        public override void OnRunFinished(PlatformVisual runtimeVisual)
        {
            base.OnRunFinished(runtimeVisual);

            // The run-time stretch goes back unless an expression drives the model's; SMStretch has WPF's values.
            var imageModel = (ImageModel)Model;
            var image = runtimeVisual.AsFrameworkElement as Image;
            if (image != null)
            {
                imageModel.Stretch = (SMStretch)RunnableUIViewModelHelper.GetValueToRestoreToModelFromVisual(
                    runtimeVisual, imageModel, ImageModel.StretchSymbol, (SMStretch)image.Stretch, imageModel.Stretch);
            }
        }
    }
}
