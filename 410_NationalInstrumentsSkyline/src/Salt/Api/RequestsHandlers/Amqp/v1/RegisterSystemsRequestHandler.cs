/*
 * Registers systems through the SMS facade when a discovery service is installed, converting each
 * supplied credential to the internal model and passing the activate flag along. A zero status
 * code returns the registration's request id; any other code is logged and mapped to an error
 * code. Exceptions from the SMS layer are turned into error responses rather than propagated.
 */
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
    internal static class RegisterSystemsRequestHandler
    {
        internal static SaltRegisterSystemsResponse Handle(SaltRegisterSystemsRequest registerRequest, ISmsFacade smsFacade, ITraceLogger TraceLogger, bool discoveryServiceInstalled)
        {
            // Without the discovery service the SMS facade is never called, and a
            // DiscoveryServiceNotInstalled error is returned at once.
            if (!discoveryServiceInstalled)
            {
                return new SaltRegisterSystemsResponse(registerRequest,
                      null, ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.DiscoveryServiceNotInstalled)));
            }

            try
            {
                var response = smsFacade.RegisterMinions(registerRequest.RequestData.SystemCredentials.ConvertAll(AmqpConversionHelper.ToSystemCredentialsModel),
                    registerRequest.RequestData.Activate);
                // Zero is the only status code treated as success.
                if (response.StatusCode == 0)
                {
                    return new SaltRegisterSystemsResponse(registerRequest,
                        new RegisterSystemsResponseData { RequestId = response.RequestId}, null);
                }
                // The raw numeric status is logged with the generic error message before it is
                // mapped to an error code for the response.
                TraceLogger.Error(SkylineErrorCodes.GenericError.Message, response.StatusCode);
                return new SaltRegisterSystemsResponse(registerRequest,
                    null, ErrorEntryHelper.CreateErrorEntryFromError(new Error(SmsNumericErrorToErrorCodeConverters.ErrorToErrorCode(response.StatusCode))));
            }
            catch (InvalidArgumentException)
            {
                return new SaltRegisterSystemsResponse(registerRequest,
                    null, ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.InvalidArgument)));
            }
            catch (SkylineBaseException ex)
            {
                // A SkylineBaseException carries a numeric code that is mapped through the SMS
                // converter, while a SkylineException already wraps an Error that is used
                // unchanged.
                return new SaltRegisterSystemsResponse(registerRequest,
                    null, ErrorEntryHelper.CreateErrorEntryFromError(new Error(SmsNumericErrorToErrorCodeConverters.ErrorToErrorCode(ex.ErrorCode))));
            }
            catch (SkylineException msgEx)
            {
                return new SaltRegisterSystemsResponse(registerRequest,
                    null, ErrorEntryHelper.CreateErrorEntryFromError(msgEx.Error));
            }
        }
    }
}
