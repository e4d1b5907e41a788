using System.Collections.Generic;

namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// Response class to the LiveSensorRequest
    /// </summary>
    public class LiveSensorResponse : BrickServerResponse
    {    
        /// <summary>
        /// Hardware values of sensors attached to input and output ports. 
        /// </summary>
        public List<HardwarePortValue> HardwarePortValues { get; set; }
    }    
}
