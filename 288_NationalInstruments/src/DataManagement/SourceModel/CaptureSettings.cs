namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// This class provides information about the capture (and replay) of <see cref="IDataElement"/>
    /// Objects that query this class can discover if a data element should be captured or replayed.
    /// </summary>
    public sealed class CaptureSettings : ICaptureSettings
    {
        /// <summary>
        /// The constructor for a <see cref="CaptureSettings"/> object
        /// </summary>
        /// <param name="canBeCapturedAsSpecificItem">Specifies whether this element can be captured as a specific item</param>
        /// <param name="includeInCapture">Specifies wehter this element should be included with the capture of its parent document</param>
        public CaptureSettings(bool canBeCapturedAsSpecificItem, bool includeInCapture)
        {
            // CanBeCapturedAsSpecificItem is fixed at construction, but IncludeInCapture stays
            // settable so callers can toggle inclusion later.
            CanBeCapturedAsSpecificItem = canBeCapturedAsSpecificItem;
            IncludeInCapture = includeInCapture;
        }

        /// <inheritdoc/>
        public bool CanBeCapturedAsSpecificItem { get; }

        /// <inheritdoc/>
        public bool IncludeInCapture { get; set; }
    }
}
