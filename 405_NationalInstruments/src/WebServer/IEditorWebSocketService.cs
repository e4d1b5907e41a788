using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.WebServer
{
    /// <summary>
    /// A web socket opened on the editor's web server (written new, declared in no part): beside sending, it hands its
    /// handler the project whose VIs the handler opens, as handlers are made from response code, which takes no imports.
    /// </summary>
    public interface IEditorWebSocketService : Core.Web.IWebSocketService
    {
        /// <summary>Gets the project whose VIs the socket's handler opens.</summary>
        Project Project { get; }
    }
}
