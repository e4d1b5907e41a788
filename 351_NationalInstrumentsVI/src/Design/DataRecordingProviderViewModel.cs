using NationalInstruments.DataManagement.Design;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// What a VI document's recording buttons are bound to (their data context): the document that records its data.
    /// </summary>
    public sealed class DataRecordingProviderViewModel
    {
        /// <summary>
        /// Creates the view model of a document's recordings.
        /// </summary>
        /// <param name="provider">The document that records (null when the document records nothing).</param>
        public DataRecordingProviderViewModel(IDataRecordingProvider provider)
        {
            Provider = provider;
        }

        /// <summary>
        /// Gets the document that records.
        /// </summary>
        public IDataRecordingProvider Provider { get; }
    }
}
