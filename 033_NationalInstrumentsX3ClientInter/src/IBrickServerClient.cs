namespace NationalInstruments.X3.ClientInterfaces
{
    /// <summary>
    /// Client of the Brick Server: issues requests and polling requests to it like any other client.
    /// </summary>
    public interface IBrickServerClient : IClientBase
    {
    }
}
