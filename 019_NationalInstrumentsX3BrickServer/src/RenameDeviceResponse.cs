namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// This response class returns the new name of the brick after
    /// sending RenameDeviceRequest. The actual name of the brick
    /// may not match the requested name due to the name sanitizing
    /// it must perform.
    /// </summary>
    public class RenameDeviceResponse : BrickServerResponse
    {
        /// <summary>
        /// Actual/sanitized name of the brick.
        /// </summary>
        public string NewName { get; set; }
    }
}
