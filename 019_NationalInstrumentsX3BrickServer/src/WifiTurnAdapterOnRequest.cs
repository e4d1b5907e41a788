namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// WifiTurnAdapterOn request class
    /// </summary>
    public class WifiTurnAdapterOnRequest : BrickServerRequest
    {
    }
}
