namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Whether a data element is captured (and replayed) with its document, and whether it can be captured on its own.
    /// Written new from its implementers (CaptureSettings here, 309's value-class model, 381's control data element).
    /// </summary>
    public interface ICaptureSettings
    {
        /// <summary>Gets whether the element can be captured as a specific item.</summary>
        bool CanBeCapturedAsSpecificItem { get; }

        /// <summary>Gets or sets whether the element is included in the capture of its parent document.</summary>
        bool IncludeInCapture { get; set; }
    }
}
