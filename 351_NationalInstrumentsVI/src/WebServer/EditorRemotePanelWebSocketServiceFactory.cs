/*
 * Serves the "/remotepanel" web socket endpoint in the editor. The exported factory gets its
 * composition host by import and passes it, with the incoming socket service, to a new private
 * handler for each connection. The handler builds its executable from the project exposed by the
 * socket service. It keeps that instance so that a later debugging request can open it.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core.Web;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Components;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Common;
using NationalInstruments.WebServer;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.VI.WebServer
{
    [ExportWebSocketServiceHandler("/remotepanel")]
    public class EditorRemotePanelWebSocketServiceFactory : IWebSocketServiceHandlerFactory
    {
        /// <summary>
        /// Each call makes a new handler that shares the factory's imported Host, so composition
        /// must set Host before the first call.
        /// </summary>
        public NationalInstruments.Core.Web.IWebSocketServiceHandler CreateHandler(NationalInstruments.Core.Web.IWebSocketService service)
            => new EditorRemotePanelWebSocketService(service, Host);

        [Import]
        public ICompositionHost Host { get; set; }

        private class EditorRemotePanelWebSocketService : RemotePanelWebSocketService, IDebuggableRemotePanelConnection
        {
            EditorRemotePanelVIInstance _viInstance;

            public EditorRemotePanelWebSocketService(NationalInstruments.Core.Web.IWebSocketService service, ICompositionHost host) : base(host, service) { /* Not needed */ }

            /// <summary>
            /// Service is expected to implement IEditorWebSocketService, because that is the only
            /// source of the project here.
            /// </summary>
            protected override RemotePanelInstance CreateExecutable(QualifiedName name)
            {
                // We cannot inject a project because this will be instantiated from the Response code which does not take imports
                var editorService = Service as IEditorWebSocketService;
                // _viInstance is replaced each time an executable is created, so
                // OpenForDebuggingAsync always acts on the most recent one.
                _viInstance = new EditorRemotePanelVIInstance(editorService.Project, name);
                return _viInstance;
            }
            RemotePanelManager RemotePanelManager => Host.GetSharedExportedValue<RemotePanelManager>();

            /// <summary>
            /// Before any executable exists, _viInstance is null and this returns a null Task
            /// rather than a completed one.
            /// </summary>
            public Task OpenForDebuggingAsync() => _viInstance?.OpenForDebuggingAsync();
        }
    }
}
