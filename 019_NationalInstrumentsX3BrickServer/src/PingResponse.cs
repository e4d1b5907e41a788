using System;
using System.Collections.Generic;

namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// Response class to the PingRequest class.
    /// </summary>
    public class PingResponse : BrickServerResponse
    {
        /// <summary>
        /// The list of responses.
        /// </summary>
        public List<BrickServerResponse> ResponseBuffer { get; set; }
        /// <summary>
        /// The time of this last response.
        /// </summary>
        public DateTime Timestamp { get; set; }
    }
}
