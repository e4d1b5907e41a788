/// <summary>
/// This response class initiates a Data log session.
/// </summary>
namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// This response class initiates a Data log session.
    /// </summary>
    public class StartDataLogSessionResponse : BrickServerResponse
    {
        /// <summary>
        /// Provides info about data file information that we need to send in 
        /// response to a datalog session request.
        /// </summary>
        public HighRateDatalogSessionInfo SessionInfo { get; set; }
    }
}
