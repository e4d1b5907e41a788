namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// Request class for stopping the currently loaded program from
    /// running on the device.
    /// </summary>
    public class StopProgramRequest : BrickServerRequest
    {        
    }
}
