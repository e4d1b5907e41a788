using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.WebServer
{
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
