namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// This request tells the mci transport to rename the connected device
    /// </summary>
    public class RenameDeviceRequest : BrickServerRequest
    {        
        /// <summary>
        /// The new name of the device.
        /// </summary>
        public string NewName { get; set; }        
    }
}
