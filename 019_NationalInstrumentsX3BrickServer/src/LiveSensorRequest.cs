namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// LiveSensor request class.
    /// </summary>
    public class LiveSensorRequest : BrickServerRequest
    {        
    }
}
