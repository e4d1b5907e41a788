using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Converts a port on an existing connector or module to its built-in proxy representation with valid connector kind. 
    /// </summary>
    public abstract class ExistingPortConnectionFacilitatorService
    {
        /// <summary>
        /// Implement this to recognize ports on your ICustomElement, from the connector modules to its built-in port proxy for connection. 
        /// </summary>
        /// <param name="connectorPort">An existing port on connector module, or a ICustomElement.</param>
        /// <returns>The facilitated endpoint if exists, otherwise null.</returns>
        public abstract ConnectionFacilitatorEndpoint GetFacilitatorEndpointForPort(IPort connectorPort);
    }
}
