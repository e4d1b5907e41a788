using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// This view model restores a text model's text, colour and size mode from its run-time visual
    /// once a run ends.
    /// </summary>
    public class TextRunnableUIViewModel : RunnableUIViewModel
    {
        public TextRunnableUIViewModel(Element model, IElementViewModel primaryViewModel)
            : base(model, primaryViewModel)
        {
        }

        /// <summary>
        /// This method is invoked when the Run of the top-level VI stops.
        /// </summary>
        /// <param name="runtimeVisual">The <see cref="PlatformVisual"/> that represents this <see cref="RunnableUIViewModel"/> at Run-time.
        /// This is the same as the return value from <see cref="RunnableUIViewModel.CreateRuntimeVisual"/>.</param>
        public override void OnRunFinished(PlatformVisual runtimeVisual)
        {
            // Model must be a TextModel and the run-time visual must be a TextBlock. If either is
            // not, the cast throws.
            var textModel = (TextModel)Model;

            //Save off the model size before it gets overridden by the runtime value. This is used
            //later to keep the size the same at design time
            var previousSize = textModel.Bounds.Size();

            var visual = (TextBlock)runtimeVisual.AsFrameworkElement;
            // The base call copies the run-time Width and Height onto the model, which is why
            // previousSize is taken before it.
            base.OnRunFinished(runtimeVisual); // copy the Width, Height over before we change them

            var restoredText = (string)RunnableUIViewModelHelper.GetValueToRestoreToModelFromVisual(runtimeVisual, textModel, TextModel.TextSymbol,
                                                                                                    visual.Text,
                                                                                                    textModel.Text);
            textModel.Text = restoredText;

            // Only a solid-colour foreground is copied back. Other brush types leave Foreground
            // unchanged.
            var brush = SMBrush.FromBrush(visual.Foreground) as SMSolidColorBrush;
            if (brush != null)
                textModel.Foreground = brush.Color;

            // Change SizeMode to manual if the size was changed at run time.
            var sz = textModel.Bounds.Size();
            // A size changed by the run is kept by switching to manual sizing, so automatic sizing
            // does not undo it.
            if (previousSize != sz)
                textModel.SizeMode = TextModelSizeMode.Manual;
        }
    }
}
