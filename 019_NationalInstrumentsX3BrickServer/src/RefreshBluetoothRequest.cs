namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// RefreshBluetooth request class.
    /// </summary>
    public class RefreshBluetoothRequest : BrickServerRequest
    {        
    }
}
