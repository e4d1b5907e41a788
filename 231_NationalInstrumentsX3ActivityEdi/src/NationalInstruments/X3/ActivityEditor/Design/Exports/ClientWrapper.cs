using System;
using System.ComponentModel.Composition;
using NationalInstruments.GuidedHelpFramework.Model.Interfaces;
using NationalInstruments.X3.ClientInterfaces;

namespace NationalInstruments.X3.ActivityEditor.Design.Exports
{
    /// <summary>
    /// Exported through MEF so the guided-help framework can reach the host client without
    /// referencing the host's assemblies directly.
    /// </summary>
    [Export(typeof(IClientWrapper))]
    public class ClientWrapper : IClientWrapper
    {
        [Import(typeof (IClient))]
        public IClient Client { get; set; }

        /// <summary>
        /// Returns a URI specific to guided help activities designed for use as a web
        /// server document
        /// </summary>
        public Uri GetUriForWebServer(string path)
        {
            // The cast throws InvalidCastException if the imported client does not also implement
            // IFileSystemClient.
            return ((IFileSystemClient)Client).GetUriForWebserver(path);
        }
    }
}
