namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Defines an interface to get capture data.
    /// </summary>
    public interface IProvideValidCaptureData : IProvideCaptureData
    {
        /// <summary>
        /// Returns true if any of the data elements passed are valid for Capture
        /// or false if not.
        /// </summary>
        bool ValidCaptureData { get; }
    }
}
