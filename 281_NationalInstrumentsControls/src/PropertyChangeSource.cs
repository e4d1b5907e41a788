namespace NationalInstruments.Controls
{
    /// <summary>
    /// Describes a source of value change.
    /// </summary>
    public enum PropertyChangeSource
    {
        /// <summary>
        /// Value was changed by assigning this property.
        /// </summary>
        Programmatic,

        /// <summary>
        /// Value was changed interactively by user (text box or increment button).
        /// </summary>
        Interactive
    }
}
