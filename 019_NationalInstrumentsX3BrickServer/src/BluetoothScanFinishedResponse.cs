/// <summary>
/// This response class signals the completion of bluetooth scanning.
/// </summary>		
namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// This response class signals the completion of bluetooth scanning.
    /// </summary>
    public class BluetoothScanFinishedResponse : BrickServerResponse
    {        
    }
}
