using System;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// A presentation that can find the view model of a model element it edits (a search result, a debugging row).
    /// </summary>
    public interface ISearchablePresentation
    {
        /// <summary>
        /// Gets whether the model element is edited by this presentation.
        /// </summary>
        /// <param name="modelElement">The element to check.</param>
        /// <returns>True if the presentation edits the element.</returns>
        bool EditsModelElement(Element modelElement);

        /// <summary>
        /// Finds the view model that shows the model element, selecting or highlighting it as the options say.
        /// </summary>
        /// <param name="modelElement">The element to find.</param>
        /// <param name="options">How to show, select and highlight it.</param>
        /// <param name="findComplete">Called with the view model found.</param>
        void FindViewModelForModelElement(Element modelElement, FindViewModelOptions options, Action<IViewModel> findComplete);
    }
}
