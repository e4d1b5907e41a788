using NationalInstruments.Skyline.Salt.Core.Minions;
using NationalInstruments.SystemsManagement.MessageObjects;
using NationalInstruments.SystemsManagement.SystemsManagementMessages;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v0
{
    /// <summary>
    /// Class for handling messages of type <see cref="SystemsManagementUnregisterMinionRequest"/>
    /// </summary>
    internal static class UnregisterMinionRequestHandler
    {
        /// <summary>
        /// Handle method for the handler message type <see cref="SystemsManagementUnregisterMinionRequest"/>
        /// </summary>
        /// <param name="request">The handling message received by Salt</param>
        /// <param name="minionsFacade">The minions facade.</param>
        /// <returns>The response message to be returned to salt-plugin-dev</returns>
        /// <exception cref="System.ArgumentException">Thrown if any of the arguments are invalid. The error message will have the details.</exception>
        internal static SystemsManagementUnregisterMinionResponse Handle(SystemsManagementUnregisterMinionRequest request, IMinionsFacade minionsFacade)
        {
            var response = minionsFacade.UnregisterMinions(request.Tgt, request.Force);
            return new SystemsManagementUnregisterMinionResponse(request, 0, new UnregisterMinionData
            {
                Jid = response.JobId,
                RemovedIds = response.RemovedSystems
            });
        }
    }
}
