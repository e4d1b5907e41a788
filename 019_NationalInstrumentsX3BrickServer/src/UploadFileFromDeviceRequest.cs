namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// This request class can be used when we want to upload
    /// any file located in the device.
    /// </summary>
    public class UploadFileFromDeviceRequest : BrickServerRequest
    {
        /// <summary>
        /// Gets or sets the name of the block file that we want to upload.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the location of where to upload the file.
        /// Should be set to null if the file is on the brick.
        /// </summary>
        public FileStorageLocation? StorageLocation { get; set; }
    }
}
