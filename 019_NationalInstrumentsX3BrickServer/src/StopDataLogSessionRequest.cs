namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// This request class stops a running DataLog Session.
    /// </summary>
    public class StopDataLogSessionRequest : BrickServerRequest
    {        
    }
}
