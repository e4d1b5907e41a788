namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// WifiTurnAdapterOnResponse message class.
    /// </summary>
    public class WifiTurnAdapterOnResponse : BrickServerResponse
    {
        /// <summary>
        /// Gets or sets wifi adapter connected.
        /// </summary>        
        public bool WifiAdapterConnected { get; set; }

        /// <summary>
        /// Gets or sets wifi adapter on.
        /// </summary>        
        public bool WifiAdapterOn { get; set; }
    }
}
