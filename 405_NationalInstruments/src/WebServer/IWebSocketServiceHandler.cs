using System;

namespace NationalInstruments.WebServer
{
    /// <summary>
    /// Define event handler for websocket clients 
    /// </summary>
    public interface IWebSocketServiceHandler : IDisposable
    {
        /// <summary>
        /// Called when a client connection opens, before any messages arrive.
        /// </summary>
        void OnOpen();

        void OnTextMessage(string message);

        void OnBinaryMessage(byte[] messageData);
    }
}
