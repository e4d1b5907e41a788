namespace NationalInstruments.WebServer
{
    /// <summary>
    /// Makes the handler of each web socket opened on the path the export names
    /// (<see cref="ExportWebSocketServiceHandlerAttribute"/>).
    /// </summary>
    public interface IWebSocketServiceHandlerFactory
    {
        /// <summary>
        /// Creates the handler of one opened web socket.
        /// </summary>
        /// <param name="service">The socket, for sending messages back.</param>
        /// <returns>The handler that receives the socket's messages.</returns>
        NationalInstruments.Core.Web.IWebSocketServiceHandler CreateHandler(NationalInstruments.Core.Web.IWebSocketService service);
    }
}
