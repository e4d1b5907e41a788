using NationalInstruments.Core;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// This class allows exchanging and querying metadata about the <see cref="IDataElement"/>
    /// </summary>
    public class DataElementMetadata : ServiceAggregator
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DataElementMetadata()
        { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="source">The name of the source. This is settable and can change as runtime</param>
        /// <param name="time">The time the data was produced</param>
        /// <param name="sourceDocumentTypeIdentifier">The document type identifier of the source</param>
        public DataElementMetadata(string source, PrecisionDateTime time, string sourceDocumentTypeIdentifier)
        {
            // Source metadata is set before timing; both are stored as separate services on this
            // aggregator.
            SetSourceMetadata(source, sourceDocumentTypeIdentifier);
            SetTimingMetadata(time);
        }

        /// <summary>
        /// Sets the control metadata
        /// </summary>
        /// <param name="controlName">The control's name.</param>
        /// <param name="controlSettings">The settings the specify the storage or display data.</param>
        /// <param name="controlType">The ValriTor of the control.</param>
        /// <param name="controlKind">The kind of the control.</param>
        /// <param name="controlIsBuffered">True if the control is streaming.</param>
        public void SetControlMetadata(string controlName, string controlSettings, string controlType, string controlKind, bool controlIsBuffered)
        {
            // Replaces any control metadata set earlier, since it is one service under
            // IControlMetadata.
            var controlMetadata = new ControlMetadata(controlName, controlSettings, controlType, controlKind, controlIsBuffered);
            SetService<IControlMetadata>(controlMetadata);
        }

        /// <summary>
        /// Sets the source metadata
        /// </summary>
        /// <param name="sourceName">The name of the source. This is settable and can change as runtime</param>
        /// <param name="documentTypeIdentifier">The document type identifier of the source</param>
        public void SetSourceMetadata(string sourceName, string documentTypeIdentifier)
        {
            var sourceMetadata = new SourceMetadata(sourceName, documentTypeIdentifier);
            SetService<ISourceMetadata>(sourceMetadata);
        }

        /// <summary>
        /// Sets the timing metadata
        /// </summary>
        /// <param name="timestamp">The time the data was produced</param>
        public void SetTimingMetadata(PrecisionDateTime timestamp)
        {
            var timingMetadata = new TimingMetadata(timestamp);
            SetService<ITimingMetadata>(timingMetadata);
        }

        /// <summary>
        /// Sets the length of the element that this metadata applies to.
        /// </summary>
        /// <param name="length">The length, bytes written, or -1 if that information is unknown</param>
        public void SetIndexableData(int length)
        {
            // A negative length such as -1 means unknown and stores null. Zero is a valid known
            // length.
            var indexableData = length >= 0 ? new IndexableData(length) : null;
            SetService<IIndexableDataMetadata>(indexableData);
        }
    }
}
