using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.BrickServerShared;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Communication.SocketClient;
using NationalInstruments.X3.ServerInterfaces;

namespace NationalInstruments.X3.BrickServerClient
{
    /// <summary>
    /// Client used to call the Brick Server
    /// </summary>
    [PartMetadata("ForRootCatalog", null)]
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification = "TODO")]
    [Export(typeof(IBrickServerClient))]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public class BrickServerClient : SocketClientBase, IBrickServerClient, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// The Config Tokens extension
        /// </summary>
        [Import]
        public ConfigTokens ConfigTokens { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public BrickServerClient()
        {
        }

        #region Handle Impossible Server Messages

        /// <summary>
        /// Required to make this client compliant with the ISocketClient interface even though it 
        /// doesn't process server messages.
        /// </summary>
        /// <param name="message">Message received from the server.</param>
        protected override void ProcessServerMessage(ServerMessage message)
        {
            // This method should never be called
            throw new System.NotImplementedException("BrickServerClient should not be receiving Server Messages");
        }

        #endregion

        #region IPartImportsSatisfiedNotification implementation

        /// <summary>
        /// Called after MEF imports have been satisfied
        /// </summary>
        public void OnImportsSatisfied()
        {
            // Runs once composition has set ConfigTokens, so registration never happens with the
            // import still unset. The three lists tell the socket base which request, response and
            // server-message types it may send and receive; a type missing here cannot be carried
            // by this client. Server messages are still registered even though
            // ProcessServerMessage rejects every one by throwing, so an unsolicited push surfaces
            // as an exception.
            Initialize(BrickServerRequest.AllClasses, BrickServerResponse.AllClasses, ServerMessage.AllClasses);
        }

        #endregion
    }
}
