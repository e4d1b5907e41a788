namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// This response class signals the host that the device
    /// list has been updated and the host should call scan
    /// for devices again.    
    /// </summary>
    public class DeviceListUpdateResponse : BrickServerResponse
    {
        /// <summary>
        /// Optimization to tell the client that the device list 
        /// has actually changed so it doesn't have to refresh its
        /// list of available devices.
        /// </summary>
        public bool DeviceListChanged { get; set; }
    }
}
