namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// ScanForDevice request class.
    /// </summary>
    public class ScanForDevicesRequest : BrickServerRequest
    {        
        /// <summary>
        /// If true, this request also searches for bluetooth devices.
        /// Defaults to false as searching for bluetooth can take a
        /// long time.
        /// </summary>
        public bool SearchBluetooth { get; set; }        
    }
}
