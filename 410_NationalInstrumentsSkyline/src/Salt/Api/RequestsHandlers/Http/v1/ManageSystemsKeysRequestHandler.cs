/*
 * Applies key actions to minions through the SMS facade, adds the accepted minions in the approved
 * state and activates those marked for activation. Full success sends 204 No Content and returns
 * null. Otherwise the caller gets a PartialSuccessResponse whose OneOrMoreErrorsOccurred error
 * holds one inner error per failed minion. Invalid-argument and Skyline exceptions from either
 * step become error responses on the HTTP request, followed by a null return.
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
using NationalInstruments.Skyline.Sysmgmt.Http;

using NationalInstruments.Skyline.SkylineUtilities.WebServices;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Http.v1
{
    internal static class ManageSystemsKeysRequestHandler
    {
        internal static PartialSuccessResponse Handle(IHttpRequest request, ManageKeysRequest manageKeysRequest, ISmsFacade smsFacade, IMinionsFacade minionsFacade, IAmqpServiceCommunicator communicator)
        {
            try
            {
                // Created before any work, so that both partial-failure handlers below add their
                // inner errors to the same object.
                var partialSuccessResponse = new HttpError(
                    new Error(SkylineErrorCodes.OneOrMoreErrorsOccurred));

                MinionKeyActionResponseModel minionKeyActionResponse;
                try
                {
                    var convertedMinions = manageKeysRequest.KeyActions.ConvertAll(SmsConversionHelper.ToMinionKeyActionResponseModel);
                    minionKeyActionResponse = smsFacade.ManageKeysRequest(convertedMinions, manageKeysRequest.IsAsync);
                }
                catch (SkylinePartialSuccessException<MinionKeyActionResultModel,MinionKeyActionResponseModel> ex)
                {
                    // Each failed key action adds an inner error tagged "Minion" with its ID, and
                    // only the first success entry is used for the steps that follow.
                    foreach (var r in ex.ErrorEntries)
                    {
                        partialSuccessResponse.AddInnerError(new Error(r.StatusCode.KeyAndPendingSystemsRequestErrorToErrorCode()),
                            "Minion", r.Id);
                    }
                    minionKeyActionResponse = ex.SuccessEntries.First();
                }
                try
                {
                    // Minions whose keys were accepted are added in the approved state before
                    // activation is attempted.
                    minionsFacade.AddMinionsInApprovedState(minionKeyActionResponse.AcceptSucceededIds);
                    var res = new ActivateMinionsResult();
                    if (minionKeyActionResponse.ActivateAcceptSucceededIds.Any())
                    {
                        // License validation and the license status update run only when at least
                        // one accepted minion is to be activated, and the persona they return is
                        // passed to ActivateMinions.
                        var version = LicenseManager.ValidateServerLicenseVersion(communicator);
                        var persona = minionsFacade.UpdateMinionsLicensesStatus(version);
                        minionsFacade.ActivateMinions(persona, minionKeyActionResponse.ActivateAcceptSucceededIds, false);
                    }

                    // No Content needs a status code of 0 from the key action step and no
                    // activation failure, because an activation exception skips this check.
                    if (minionKeyActionResponse.StatusCode == 0)
                    {
                        request.SendResponse(HttpResponse.NoContent);
                        return null;
                    }
                }
                catch (SkylinePartialSuccessException<ActivateMinionsResult> ex)
                {
                    // Only the first error entry's FailedIds are read, and each one becomes a
                    // SystemActivationFailed error naming that minion.
                    foreach (var id in ex.ErrorEntries.First().FailedIds)
                    {
                        partialSuccessResponse.AddInnerError(
                            new Error(SaltServiceErrorCodes.SystemActivationFailed, id),
                            "Minion", id);
                    }
                }
                // Reached on a non-zero status or after an activation failure.
                return new PartialSuccessResponse{Error = partialSuccessResponse};
            }
            catch (InvalidArgumentException)
            {
                request.SendResponse(new HttpResponse(
                    new Error(SaltServiceErrorCodes.InvalidArgument)));
            }
            catch (SkylineBaseException ex)
            {
                request.SendResponse(new HttpResponse(
                    new Error(ex.ErrorCode.ErrorToErrorCode())));
            }
            catch (SkylineException ex)
            {
                request.SendResponse(new HttpResponse(
                    ex.Error));
            }

            return null;
        }
    }
}
