namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// The response class to CopyFileOnBrickRequest.
    /// </summary>
    public class CopyFileOnBrickResponse : BrickServerResponse
    {
    }
}
