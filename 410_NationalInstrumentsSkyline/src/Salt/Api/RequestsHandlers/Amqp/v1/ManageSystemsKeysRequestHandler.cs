/*
 * Applies a batch of minion key actions through the SMS facade, then records accepted minions as
 * approved and activates those flagged for activation, collecting per-minion failures into one
 * aggregate error entry. A partial success from the key step lets the flow go on with the first
 * success entry. The handler returns a null error entry when the key response's status code is
 * zero and activation raises no partial-success exception; otherwise it returns the aggregate
 * entry, which may hold no inner errors. Argument and platform exceptions escaping either step
 * become single error responses.
 */
using System.Linq;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Errors;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.Salt.Core;
using NationalInstruments.Skyline.Salt.Core.Minions;
using NationalInstruments.Skyline.Salt.Core.Sms;
using NationalInstruments.Skyline.Salt.Core.Sms.Model;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.SaltMessages;
using NationalInstruments.Skyline.Salt.SaltObjects;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v1
{
    internal static class ManageSystemsKeysRequestHandler
    {
        internal static SaltManageSystemsKeysResponse Handle(SaltManageSystemsKeysRequest request, ISmsFacade smsFacade, IMinionsFacade minionsFacade, IAmqpServiceCommunicator communicator)
        {
            try
            {
                // The aggregate entry is created up front so both partial-success catches can
                // append inner errors to it.
                var errorEntry = ErrorEntryHelper.CreateErrorEntryFromError(new Error(SkylineErrorCodes.OneOrMoreErrorsOccurred));

                MinionKeyActionResponseModel response;
                try
                {
                    // Each API key action is converted to the internal model, and the whole list
                    // goes to the facade in one call.
                    var internalRequest = request.RequestData.KeyActions.ConvertAll(AmqpConversionHelper.ToMinionKeyActionResponseModel);

                    response = smsFacade.ManageKeysRequest(internalRequest, request.RequestData.IsAsync);
                }
                catch (SkylinePartialSuccessException<MinionKeyActionResultModel, MinionKeyActionResponseModel> e)
                {
                    foreach (var entry in e.ErrorEntries)
                    {
                        // The numeric status of each failed entry is mapped to an error code, and
                        // the inner error is tagged with resource type Minion and the entry's Id.
                        errorEntry.InnerErrors.Add(ErrorEntryHelper.CreateErrorEntryFromError(new Error(SmsNumericErrorToErrorCodeConverters.KeyAndPendingSystemsRequestErrorToErrorCode(entry.StatusCode)),
                            "Minion", entry.Id));
                    }
                    // Only the first success entry is used; its id lists drive the approval and
                    // activation below.
                    response = e.SuccessEntries.First();
                }

                try
                {
                    // Approval runs for all accepted ids before any license check or activation.
                    minionsFacade.AddMinionsInApprovedState(response.AcceptSucceededIds);
                    // License checks and activation are skipped when no accepted id asked for
                    // activation.
                    if (response.ActivateAcceptSucceededIds.Any())
                    {
                        // The server license version is validated through the communicator, the
                        // minion license status is updated from that result, and that status is
                        // passed to ActivateMinions with false as its last argument.
                        var licenseStatusBeforeActivate = LicenseManager.ValidateServerLicenseVersion(communicator);
                        var licenseStatus = minionsFacade.UpdateMinionsLicensesStatus(licenseStatusBeforeActivate);
                        minionsFacade.ActivateMinions(licenseStatus, response.ActivateAcceptSucceededIds, false);
                    }
                    if (response.StatusCode == 0) 
                    {
                        return new SaltManageSystemsKeysResponse(request, (ErrorEntry)null);
                    }
                }
                catch (SkylinePartialSuccessException<ActivateMinionsResult> e)
                {
                    // Only the FailedIds of the first error entry are reported, each as a
                    // SystemActivationFailed inner error naming that system.
                    foreach (var system in e.ErrorEntries.First().FailedIds)
                    {
                        errorEntry.InnerErrors.Add(ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.SystemActivationFailed, new[] { system }),
                            "Minion", system));
                    }
                }
                return new SaltManageSystemsKeysResponse(request, errorEntry);
            }
            catch (InvalidArgumentException)
            {
                return new SaltManageSystemsKeysResponse(request,
                    ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.InvalidArgument)));
            }
            catch (SkylineBaseException ex)
            {
                // A SkylineBaseException carries a numeric code that is mapped through the SMS
                // converter, while a SkylineException already holds an Error that is passed on
                // unchanged.
                return new SaltManageSystemsKeysResponse(request,
                    ErrorEntryHelper.CreateErrorEntryFromError(new Error(SmsNumericErrorToErrorCodeConverters.ErrorToErrorCode(ex.ErrorCode))));
            }
            catch (SkylineException msgEx)
            {
                return new SaltManageSystemsKeysResponse(request,
                    ErrorEntryHelper.CreateErrorEntryFromError(msgEx.Error));
            }
        }
    }
}
