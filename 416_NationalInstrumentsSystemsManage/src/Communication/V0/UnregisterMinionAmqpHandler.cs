/*
 * Handles the AMQP unregister-minion request, which its EventAuthorize attribute gates on the
 * system:Delete permission. The request is validated first, and a failure returns an error result.
 * Otherwise the target ids and force flag go to the minions facade along with the caller's auth
 * result, and the job id and removed system ids it returns are wrapped in a status-0 response.
 */
using FluentValidation.Results;
using NationalInstruments.SystemsManagementService.Infrastructure.Errors;
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemLink.EventBus;
using NationalInstruments.SystemsManagementService.Infrastructure.Minion;
using NationalInstruments.SystemsManagementService.WebApi.AppServices;
using NationalInstruments.SystemsManagementService.WebApi.Communication.Validators;
using NationalInstruments.SystemsManagementService.WebApi.Errors;
using System.Threading.Tasks;

namespace NationalInstruments.SystemsManagementService.WebApi.Communication.V0
{
    public class UnregisterMinionAmqpHandler : BaseIntegrationRequestHandler
    {
        private readonly IMinionsFacade _minionsFacade;

        public UnregisterMinionAmqpHandler(IMinionsFacade minionsFacade)
        {
            _minionsFacade = minionsFacade;
        }

        [Event("Skyline.SystemsManagement.SystemsManagementUnregisterMinionRequest", "Skyline.SystemsManagement.SystemsManagementUnregisterMinionResponse")]
        [EventAuthorize("system:Delete", false)]
        public async Task<EventResult> Handle(SystemsManagementUnregisterMinionRequest request, AuthResult authResult)
        {
            // Validation runs before any facade call, so an invalid request never reaches
            // UnregisterMinions.
            if (!Validate(request, new UnregisterMinionRequestValidator(), out EventError error))
            {
                return Error(error);
            }

            try
            {
                UnregisterMinionsResult result = await _minionsFacade.UnregisterMinions(authResult, request.Target, request.Force);

                var response = new SystemsManagementUnregisterMinionResponse
                {
                    StatusCode = 0,
                    Result = new UnregisterMinionData()
                    {
                        Jid = result.JobId,
                        RemovedIds = result.RemovedSystems
                    }
                };

                // Success is signaled by status 0 inside the response body.
                return Ok(response);
            }
            catch (InvalidArgumentException)
            {
                // An invalid argument from the facade still goes back through Ok, carrying the
                // Salt invalid-argument numeric code as its status and no result data; any other
                // exception propagates out of Handle.
                var response = new SystemsManagementUnregisterMinionResponse
                {
                    StatusCode = SaltServiceErrorCodes.InvalidArgument.NumericCode.Value,
                };

                return Ok(response);
            }
        }
    }
}
