namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// This request class is used to get responses that are
    /// needed but have not been required by the host.
    /// 
    /// For example, to get buffered messages from the ServicesHost.
    /// 
    /// Note that if the ServicesHost has no values buffered then it 
    /// need not send a response.
    /// </summary>
    public class PingRequest : BrickServerRequest
    {        
    }
}
