using System;
using System.ComponentModel.Composition;

// Moved from 351 (written new there by an earlier session): the web socket handler factories the application web server
// (ApplicationWebServer) hands each opened socket to, by the path the export names.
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

    /// <summary>
    /// Exports an <see cref="IWebSocketServiceHandlerFactory"/> for the web sockets opened on a path (the export's "Path"
    /// metadata).
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportWebSocketServiceHandlerAttribute : ExportAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportWebSocketServiceHandlerAttribute"/> class.
        /// </summary>
        /// <param name="path">The path of the web sockets, such as "/remotepanel".</param>
        public ExportWebSocketServiceHandlerAttribute(string path)
            : base(typeof(IWebSocketServiceHandlerFactory))
        {
            Path = path;
        }

        /// <summary>Gets the path of the web sockets the exported factory handles.</summary>
        public string Path { get; }
    }
}
