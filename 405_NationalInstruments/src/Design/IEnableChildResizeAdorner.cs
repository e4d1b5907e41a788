namespace NationalInstruments.Design
{
    // Written new (declared in no part of this generation): a parent view model that says whether its children show
    // resize adorners (309's array constant: its elements are sized by the array, so they show none).

    /// <summary>
    /// A view model that says whether the elements it holds show resize adorners.
    /// </summary>
    public interface IEnableChildResizeAdorner
    {
        /// <summary>
        /// Gets whether the elements the view model holds show resize adorners.
        /// </summary>
        bool EnableChildResizeAdorner { get; }
    }
}
