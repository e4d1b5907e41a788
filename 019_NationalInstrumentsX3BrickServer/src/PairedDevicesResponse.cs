using System.Collections.Generic;

namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// Response class to the PairedDevicesRequest
    /// </summary>
    public class PairedDevicesResponse : BrickServerResponse
    {    
        #region public members
        /// <summary>
        /// The available paired device list
        /// </summary>
        public List<PairedDeviceInfo> PairedDevices { get; set; }
        #endregion        
    }    
}
