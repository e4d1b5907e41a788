using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution;
using NationalInstruments.SourceModel;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Args used to revent about channels published from the target.
    /// </summary>
    internal class ChannelPublishedEventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="identity">Identity the subscription was published with.</param>
        /// <param name="service">Service type of the subscription.</param>
        /// <param name="serverRef">Service object ref.  Already registered.  User must unregister after consumption.</param>
        public ChannelPublishedEventArgs(string identity, RemoteObjectServiceId service, ServerRef serverRef) : this(identity, service, serverRef, null)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="identity">Identity the subscription was published with.</param>
        /// <param name="service">Service type of the subscription.</param>
        /// <param name="serverRef">Service object ref.  Already registered.  User must unregister after consumption.</param>
        /// <param name="serverData">Data published with the subscription from the target.</param>
        public ChannelPublishedEventArgs(string identity, RemoteObjectServiceId service, ServerRef serverRef, object serverData)
        {
            // serverData stays null when the three-argument constructor is used.
            Service = service;
            Identity = identity;
            ServerRef = serverRef;
            ServerData = serverData;
        }

        /// <summary>
        /// Identity of the subscription.
        /// </summary>
        public string Identity { get; }

        /// <summary>
        /// Service type of the subscription.
        /// </summary>
        public RemoteObjectServiceId Service { get; }

        /// <summary>
        /// Server ref of the published object.  Already registered with the <see cref="SharedRefCounter"/>.  User must unregister object.
        /// </summary>
        public ServerRef ServerRef { get; }

        /// <summary>
        /// Data sent along with the publish id.
        /// </summary>
        public object ServerData { get; }

        /// <summary>
        /// Whether the operation finished successfully.
        /// </summary>
        public bool Succeeded => !(ServerRef.IsNullRef());
    }
}
