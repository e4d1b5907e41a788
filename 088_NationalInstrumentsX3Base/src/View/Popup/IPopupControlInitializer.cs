namespace NationalInstruments.X3.Base.View.Popup
{
    /// <summary>
    /// Provides interface for popup controls that want to initialize with an object the uses the ICreatePopup object.
    /// </summary>
    public interface IPopupControlInitializer
    {
        /// <summary>
        /// Initializes the control with the object given.
        /// </summary>
        /// <param name="initalizeObject">The initalize object.</param>
        void Initialize(object initalizeObject);
    }
}
