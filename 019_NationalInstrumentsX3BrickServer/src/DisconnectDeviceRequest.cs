namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// This request tells the mci transport to disconnect from its current
    /// device.
    /// </summary>
    public class DisconnectDeviceRequest : BrickServerRequest
    {        
    }
}
