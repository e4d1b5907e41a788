namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// The request class for copying a file on the brick between 
    /// BrickProgramming and SDCard. Only supports those two 
    /// storage locations and nothing on the computer side is affected.
    /// </summary>
    public class CopyFileOnBrickRequest : BrickServerRequest
    {
        /// <summary>
        /// The path to be copied.
        /// </summary>
        public string SourcePath { get; set; }

        /// <summary>
        /// Where the file to be copied is found.
        /// </summary>
        public FileStorageLocation SourceStorageLocation { get; set; }

        /// <summary>
        /// Where the file should be copied to.
        /// Preserves full directory info.
        /// </summary>
        public string DestinationPath { get; set; }

        /// <summary>
        /// Were the destination file should be copied.
        /// </summary>
        public FileStorageLocation DestinationStorageLocation { get; set; }
    }
}
