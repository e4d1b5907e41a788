namespace NationalInstruments.X3.Base.View.Popup
{
    using System.ComponentModel;

    /// <summary>
    /// Provides interface for popup controls.
    /// </summary>
    /// <typeparam name="T">Type of the control value.</typeparam>
    public interface IPopupControl<T> : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the value of the popup control.
        /// </summary>
        /// <value>The value of the popup control.</value>
        T ControlValue { get; set; }
    }
}
