namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// This request class sends request for files from storage
    /// device to the host.
    /// </summary>
    public class ListFilesRequest : BrickServerRequest
    {
        /// <summary>
        /// The location being requested.
        /// </summary>
        public FileStorageLocation StorageLocation { get; set; }
    }
}
