using System;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// An edit control that displays model content in a form of its own (a table, a list) rather than in its
    /// designer: it finds the view model it shows for a model element, so a search result or a message can be shown
    /// in it.
    /// </summary>
    public interface IDisplayContentProvider
    {
        /// <summary>
        /// Finds the view model the edit control shows for the model element.
        /// </summary>
        /// <param name="modelElement">The model element.</param>
        /// <param name="options">How to find it.</param>
        /// <param name="findComplete">Called with the view model found (or null).</param>
        void FindViewModelForModelElement(Element modelElement, FindViewModelOptions options, Action<IViewModel> findComplete);
    }
}
