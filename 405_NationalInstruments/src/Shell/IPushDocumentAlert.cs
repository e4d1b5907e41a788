namespace NationalInstruments.Shell
{
    /// <summary>
    /// Written new: an envoy service that puts alerts on the document its envoy is opened in (part 390's installed-content
    /// alert on a package reference, part 295's .NET interface alert). The document manager tells the envoy's services
    /// when the envoy's document is opened and when it is closed.
    /// </summary>
    public interface IPushDocumentAlert
    {
        /// <summary>
        /// The envoy's document was opened: the service may add its alerts to it.
        /// </summary>
        /// <param name="document">The document.</param>
        void OnDocumentOpened(Document document);

        /// <summary>
        /// The envoy's document was closed: the service drops what it holds of it.
        /// </summary>
        void OnDocumentClosed();
    }
}
