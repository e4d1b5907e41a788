namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// Identifies a location in the system where various files reside.
    /// </summary>
    public enum FileStorageLocation
    {
        /// <summary>
        /// Indicates the files reside on the brick flash storage.
        /// </summary>
        Brick,

        /// <summary>
        /// Indicates the files reside on the computer storage.
        /// </summary>
        Computer,

        /// <summary>
        /// Indicates the files reside on the SD Card.
        /// </summary>
        SDCard
    }
}
