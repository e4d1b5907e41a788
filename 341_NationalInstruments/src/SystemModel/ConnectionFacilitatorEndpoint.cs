using System;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// <para>
    /// Abstract base class for connection definitions for ICableConnectivityService implementations.
    /// The main purpose of this class is to give out connection endpoints containing 
    /// information about the connection that it can make (other ConnectionDefinitions that it can connect with), kinds of ports,
    /// metadata and other such informations.
    /// </para>
    /// </summary>
    /// <example>
    /// <para>
    /// CableConnectivityService gets a hold of a set of ConnectionDefinitions from System Module to provide
    /// context for deciding whether a connection is valid and ways that connection can be made. Adding a process
    /// to a design in which one of its connector can connect with an already existing connector will make this cable
    /// connectivity service be used to wire the connectors together. See source model connectivity documentation for details about
    /// IConnectivityService.
    /// </para>
    /// <para>
    /// This abstract class is a root of a type hierarchy that are used by cable connectivity service to establish whether if 
    /// connection is possible. Example of such derived classes are <see cref="SignalConnectionFacilitatorEndpoint"/> 
    /// and <see cref="NuggetConnectionFacilitatorEndpoint"/>
    /// </para>
    /// </example>
    /// <seealso cref="ConnectionFacilitator"/>
    /// <seealso cref="SignalConnectionFacilitatorEndpoint"/>
    /// <seealso cref="SignalConnectionFacilitator"/>
    /// <seealso cref="NuggetConnectionFacilitator"/>
    abstract public class ConnectionFacilitatorEndpoint
    {
        /// <summary>
        /// Null when the endpoint was built from a port kind only; then a port is created on
        /// demand.
        /// </summary>
        private readonly IPort _connectorPort;
        
        /// <summary>
        /// Returns a value indicating whether another connection facilitator endpoint can be connected to it successfully.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public abstract bool CanConnect(ConnectionFacilitatorEndpoint other);

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionFacilitatorEndpoint"/> class.
        /// </summary>
        /// <param name="connectorPortKind">
        /// The connector port kind for the connection definition.
        /// </param>
        /// <param name="cableAliasName">
        /// The clean alias name of the cable as specified by the cable metadata associated to this port, or null if none was specified.
        /// </param>
        protected ConnectionFacilitatorEndpoint(KindInfo connectorPortKind, string cableAliasName)
        {
            ConnectorPortKind = connectorPortKind;
            CableAliasName = cableAliasName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionFacilitatorEndpoint"/> class.
        /// </summary>
        /// <param name="connectorPort">The <see cref="IPort"/> which can be connected to.</param>
        protected ConnectionFacilitatorEndpoint(IPort connectorPort)
            : this(connectorPort.Kind, GetCableAliasNameForPort(connectorPort))
        {
            _connectorPort = connectorPort;
        }
        
        internal ConnectionFacilitator Facilitator { get; set; }
        
        /// <summary>
        /// Gets the connector port kind for the connection definition.
        /// </summary>
        public KindInfo ConnectorPortKind { get; }

        /// <summary>
        /// Gets the clean alias name of the cable as specified by the cable metadata associated to this port, or an
        /// "Unknown" string if none was specified.
        /// </summary>
        public string CableAliasName { get; }

        /// <summary>
        /// Gets a value whether if this connection definition supports connections being made in branches.
        /// </summary>
        public virtual bool SupportsBranchedCables
        {
            get { return false; }
        }
        
        internal bool ConnectorPortExists
        {
            get { return _connectorPort != null; }
        }
        
        /// <summary>
        /// This is an action that the CableConnectivityService will do when it does not have a port that a
        /// a connection can be conside to. What we ask the connection definition to do here is to initialize
        /// this port for connection. What that entails depends on the implementation, but it is commonly meant to
        /// do something like create a connector port of the specific kind and add it to the process
        /// associated with the connection definition.
        /// </summary>
        /// <returns>
        /// The port which will be used to make the connections. It may not be accurate until after calling 
        /// PreparePortForConnection.
        /// </returns>
        public IPort PreparePortForConnection()
        {
            // An existing port is reused; creation only happens for kind-only endpoints.
            if (_connectorPort != null)
                return _connectorPort;

            var createdPort = CreateConnectorPort();
            // Only asserts; a null or mismatched port is still returned to the caller.
            Log.Assert(2687159700, createdPort?.Kind == ConnectorPortKind, $"{nameof(CreateConnectorPort)} should create a port with Kind={ConnectorPortKind.Name}.");

            return createdPort;
        }

        /// <summary>
        /// Create the connector port associated to this definition.
        /// </summary>
        /// <returns>Connector port</returns>
        protected virtual IPort CreateConnectorPort()
        {
            // Derived classes that can be built without a port must override this, or
            // PreparePortForConnection throws for them.
            throw new NotSupportedException();
        }

        private static string GetCableAliasNameForPort(IPort port)
        {
            // Falls back to the localized unknown name when the port carries no cable metadata or
            // alias, so CableAliasName is not null for port-built endpoints.
            return CableMetadata.GetFrom(port)?.AliasName ?? LocalizedStrings.SystemDiagramConstants_UnknownDefaultValueDisplayName;
        }
    }
}
