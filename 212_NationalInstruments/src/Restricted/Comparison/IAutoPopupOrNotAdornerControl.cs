namespace NationalInstruments.Restricted.Comparison
{
    /// <summary>
    /// An adorner toggle button's content that tells whether it pops up by itself.
    /// </summary>
    public interface IAutoPopupOrNotAdornerControl
    {
        /// <summary>Whether the content pops up by itself.</summary>
        bool IsAutoPopup { get; }
    }
}
