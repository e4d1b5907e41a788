namespace NationalInstruments.X3.Base.View.Popup
{
    using System.Windows;
    using System.Windows.Input;
    using NationalInstruments.Core;

    /// <summary>
    /// Provides simple interface for showing and closing X3PopupOverlay's in a view independant manner.
    /// </summary>
    public interface IShowX3PopupOverlay
    {
        /// <summary>
        /// Shows an X3 popup.
        /// </summary>
        /// <param name="popup">The popup.</param>
        /// <param name="relativeTo">The relative to.</param>
        /// <param name="preferredPlacement">The preferred placement.</param>
        /// <param name="initialMouseEventArgs">The initial mouse event args, for leaving one open.</param>
        /// <returns>An <see cref="X3PopupOverlay"/>.</returns>
        X3PopupOverlay ShowX3Popup(FrameworkElement popup, UIElement relativeTo, Placement preferredPlacement, MouseButtonEventArgs initialMouseEventArgs);

        /// <summary>
        /// Closes an X3 popup.
        /// </summary>
        /// <param name="cancel">True to cancel opening, false otherwise.</param>
        void CloseX3Popup(bool cancel);
    }
}
