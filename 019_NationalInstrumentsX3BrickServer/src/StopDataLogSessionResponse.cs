/// <summary>
/// This response class stops a Data logging operation.
/// </summary>
namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// Response class to the StopDataLogSessionRequest.
    /// </summary>
    public class StopDataLogSessionResponse : BrickServerResponse
    {        
    }
}
