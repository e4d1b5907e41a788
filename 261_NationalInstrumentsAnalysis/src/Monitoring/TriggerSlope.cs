namespace NationalInstruments.Analysis.Monitoring
{
    /// <summary>
    /// Tells the method whether it should look for falling or rising edges when 
    /// used in conjunction with the specified return polarity. 
    /// </summary>
    public enum TriggerSlope
    {
        /// <summary>
        /// Specifies a falling edge.
        /// </summary>
        FallingEdge = 0,

        /// <summary>
        /// Specifies a rising edge.
        /// </summary>
        RisingEdge = 1
    }
}
