namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// ResetPortCountRequest is used to reset the counter_count
    /// value in counter or counter++ port modes.
    /// </summary>
    /// <example>
    /// Enter port number prefixed with "in" or "out" between 1 and 9 
    /// like "inp1" OR Enter "outp2". 
    /// </example>
    public class ResetPortCountRequest : BrickServerRequest
    {        
        /// <summary>
        /// Port in label eg., "in5", "in6", "out3" etc.
        /// </summary>
        public string Port { get; set; }
    }
}
