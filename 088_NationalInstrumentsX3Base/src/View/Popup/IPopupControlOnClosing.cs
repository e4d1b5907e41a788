namespace NationalInstruments.X3.Base.View.Popup
{
    /// <summary>
    /// Provides simple interface that defines a callback for when 
    /// a popup is closing. ICreatePopup objects can use this interface 
    /// in the PopupContext to call 
    /// </summary>
    public interface IPopupControlOnClosing
    {
        /// <summary>
        /// Called when popup is closing.
        /// </summary>
        void OnClosing();
    }
}
