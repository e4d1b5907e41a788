using System.Collections.Generic;

namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// Contains the latest data logged by a datalog session.
    /// </summary>
    public class DataLogSessionDataResponse : BrickServerResponse
    {
        /// <summary>
        /// A list of new datapoints 
        /// </summary>
        public List<DataLogDataPoint> Data {get;set;}
    }
}
