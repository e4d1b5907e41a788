using System;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (declared in no part): the designer's end of the find service (Document.FindViewModelForModelElement,
    // which the search hit actions, the output window and the debugging panes of later parts call).

    /// <summary>The view model of a designer: the find service.</summary>
    public partial class DesignerEditControlViewModel
    {
        /// <summary>
        /// Finds the view model of a model element in the designer, creating it the first time
        /// (<see cref="FindOrCreateViewModelForModel"/>), and hands it to <paramref name="findComplete"/>; when the
        /// options ask, the designer's selection tool selects it (after clearing the selection, if asked).
        /// </summary>
        /// <param name="modelElement">The element.</param>
        /// <param name="options">Whether the view model is selected.</param>
        /// <param name="findComplete">Gets the view model; may be null.</param>
        public void FindViewModelForModelElement(Element modelElement, FindViewModelOptions options, Action<IViewModel> findComplete)
        {
            var viewModel = FindOrCreateViewModelForModel(null, modelElement);
            if (options.SelectItem && viewModel != null && SelectionTool != null)
            {
                if (options.ClearSelectionFirst)
                {
                    SelectionTool.DeselectAll();
                }
                SelectionTool.AddToSelection(new IViewModel[] { viewModel });
            }
            if (options.Highlight && viewModel is ElementViewModel elementViewModel && !elementViewModel.View.IsEmpty)
            {
                elementViewModel.View.FlashPlacedFrameworkElement();
            }
            findComplete?.Invoke(viewModel);
        }
    }
}
