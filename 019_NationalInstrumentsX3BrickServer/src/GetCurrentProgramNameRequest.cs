namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// Request class for getting the currently loaded program name.
    /// </summary>
    public class GetCurrentProgramNameRequest : BrickServerRequest
    {        
    }
}
