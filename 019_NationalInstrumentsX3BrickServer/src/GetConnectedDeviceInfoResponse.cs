namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// Response class carrying state updates of the connected device.
    /// </summary>
    public class GetConnectedDeviceInfoResponse : BrickServerResponse
    {
        #region public members

        /// <summary>
        /// Collection of updates to the state of
        /// the connected device
        /// </summary>        
        public ConnectedDeviceInfo DeviceInfoUpdate { get; set; }

        #endregion
    }
}
