namespace NationalInstruments.GuidedHelpFramework.Model.SimpleData
{
    /// <summary>
    /// SimpleData that contains media assets (embedded in ActivityResources).
    /// </summary>
    public interface IMediaSimpleData
    {
        /// <summary>
        /// Gets a value indicating whether the media was inserted by the media control or came from a different source.
        /// </summary>
        bool CreatedByMediaControl { get; }

        /// <summary>
        /// Sets that this media was created by the media control.
        /// </summary>
        void SetToCreatedByMediaControl();

        /// <summary>
        /// Gets or sets a value indicating whether the user can toggle the editable option.
        /// </summary>
        bool UserEditable { get; set; }
    }
}
