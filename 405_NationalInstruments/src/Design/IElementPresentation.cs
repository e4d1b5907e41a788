namespace NationalInstruments.Design
{
    // Written new (declared in no part of this generation): a view that binds itself to the view model it shows (309's
    // array literal element views; 405's DiagramControl; 341's cards leave the data context of such a view alone).

    /// <summary>
    /// A view that binds itself to the view model of the element it shows.
    /// </summary>
    public interface IElementPresentation
    {
        /// <summary>
        /// Binds the view to the view model it shows.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        void BindToElement(IViewElementViewModel viewModel);
    }
}
