namespace NationalInstruments.WebServer
{
    /// <summary>
    /// Define service to send messages via a WebSocket service
    /// </summary>
    public interface IWebSocketService
    {
        /// <summary>
        /// Sends text; the byte array overload sends binary data.
        /// </summary>
        void SendMessage(string message);
        void SendMessage(byte[] message);
    }
}
