using System;

namespace NationalInstruments.GuidedHelpFramework.Model.Interfaces
{
    /// <summary>
    /// Information for client that allows a connection to the Web Server.
    /// Should be imported by SimpleData.
    /// </summary>
    public interface IClientWrapper
    {
        /// <summary>
        /// Creates a Uri that is expected to access a resource from the Web Server.
        /// </summary>
        /// <param name="path">Resource path.</param>
        /// <returns>A <see cref="Uri"/> that points to an IIS served path.</returns>
        Uri GetUriForWebServer(string path);
    }
}
