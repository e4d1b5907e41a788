using System;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design
{
    /// <summary>
    /// A document that shows two files side by side (the compare document): it finds an element's view on either
    /// side, and its linked scrolling can be paused while elements of both sides are highlighted.
    /// </summary>
    public interface IMultipleFileDocument
    {
        /// <summary>Pauses the linked scrolling of the two sides.</summary>
        void DisableLinkedScrollingForHighlighting();

        /// <summary>Resumes the linked scrolling of the two sides.</summary>
        void EnableLinkedScrollingAfterHighlighting();

        /// <summary>Finds the view model of the element on the given side.</summary>
        void FindViewModelForModelElement(Tuple<Element, CompareSide> element, FindViewModelOptions options, Action<IViewModel> findComplete);
    }
}
