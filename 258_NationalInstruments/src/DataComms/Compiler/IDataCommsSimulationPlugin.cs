using System;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.DataComms.Compiler
{
    public interface IDataCommsSimulationPlugin
    {
        /// <summary>
        /// Identifies the plugin among the simulation plugins available.
        /// </summary>
        string Name { get; }

        #region Handlers

        /// <summary>
        /// Action to be executed when simulating a Create Channel Node
        /// </summary>
        void HandleCreateChannel(PublishEndpointNode node);

        /// <summary>
        /// Action to be executed when simulating a Create Endpoint Node
        /// </summary>
        void HandleCreateEndpoint(CreateEndpointNode node);

        /// <summary>
        /// Action to be executed when simulating a Write/Read of an Endpoint
        /// </summary>
        void HandleAccessor(EndpointAccessorBaseNode node);

        /// <summary>
        /// Action to be executed when simulating a Delete Endpoint Node
        /// </summary>
        void HandleDeleteEndpoint(DeleteEndpointNode node);
        #region Script

        /// <summary>
        /// Adds the mockup code in the diagram to create channel
        /// </summary>
        void ScriptCreateChannel(Diagram diagram, Terminal channelSession);

        /// <summary>
        /// Adds the mockup code in the diagram to export channel
        /// </summary>
        void ScriptExportChannel(Diagram diagram, Terminal channelSession);

        /// <summary>
        /// Adds the mockup code in the diagram to import channel
        /// </summary>
        void ScriptImportChannel(Diagram diagram, Terminal channelSession);

        /// <summary>
        /// Adds the mockup code in the diagram to create endpoint
        /// </summary>
        void ScriptCreateEndpoint(Diagram diagram, Terminal endpointSession);

        /// <summary>
        /// Adds the mockup code in the diagram to associate
        /// </summary>
        void ScriptAssociate(Diagram diagram, Terminal channelInSession, Terminal endpointInSession, Terminal channelOutSession, Terminal endpointOutSession);

        /// <summary>
        /// Adds the mockup code in the diagram to read
        /// </summary>
        void ScriptReadEndpoint(Diagram diagram, ValriTor elementDataType, Terminal endpointSession, Terminal dataTerminal, Terminal statusTerminal, Terminal timestampTerminal);

        /// <summary>
        /// Adds the mockup code in the diagram to write
        /// </summary>
        void ScriptWriteEndpoint(Diagram diagram, ValriTor elementDataType, Terminal endpointSession, Terminal dataTerminal);

        /// <summary>
        /// Adds the mockup code in the diagram to delete channel
        /// </summary>
        void ScriptDeleteChannel(Diagram diagram, Terminal endpointSession);

        /// <summary>
        /// Adds the mockup code in the diagram to delete endpoint
        /// </summary>
        void ScriptDeleteEndpoint(Diagram diagram, Terminal endpointSession);
        #endregion

        #endregion
    }
}
