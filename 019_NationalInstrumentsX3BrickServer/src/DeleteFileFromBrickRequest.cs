namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// The request class for deleting a file from the brick.
    /// </summary>
    public class DeleteFileFromBrickRequest : BrickServerRequest
    {
        /// <summary>
        /// The path of the file to delete.
        /// </summary>
        public string FilePath { get; set; }
        /// <summary>
        /// The location of the file to delete.
        /// </summary>
        public FileStorageLocation StorageLocation { get; set; }
    }
}
