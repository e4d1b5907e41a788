namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// PairedDevicesRequest request class.
    /// </summary>
    public class PairedDevicesRequest : BrickServerRequest
    {        
    }
}
