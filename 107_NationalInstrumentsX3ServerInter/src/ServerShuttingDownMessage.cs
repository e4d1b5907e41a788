namespace NationalInstruments.X3.ServerInterfaces
{
    /// <summary>
    /// Message indicating the server is shutting down
    /// </summary>
    public class ServerShuttingDownMessage : ServerMessage
    {
    }
}
