// Written for this tree: no part held this interface. Its members are the ones the launcher's
// service (144 Service) implements.
using System.Collections.Generic;

namespace NationalInstruments.X3.WebServer
{
    /// <summary>
    /// Answers the web server's requests for the file types it names, in place of a file on disk.
    /// </summary>
    public interface IWebServerPlugin
    {
        /// <summary>
        /// Extensions with their dot, such as ".x3wsc".
        /// </summary>
        IEnumerable<string> HandledFileTypes { get; }

        byte[] ProcessHttpRequest(string pathToFile, Dictionary<string, string> parameters, out string mimeType,
            out int responseCode);
    }
}
