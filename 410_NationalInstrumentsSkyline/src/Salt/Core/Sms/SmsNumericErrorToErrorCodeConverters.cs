/*
 * Extension methods on int that cast a numeric error to SystemConfiguration ErrorCode and map a
 * few values to MessageBus error codes. Each of the two methods serves a different kind of request
 * and recognizes its own set of values. Any value not listed, including an integer that matches no
 * defined enum member, returns the generic Skyline error.
 */
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.SystemsManagement;
using ErrorCode = NationalInstruments.SystemConfiguration.ErrorCode;

namespace NationalInstruments.Skyline.Salt.Core.Sms
{
    internal static class SmsNumericErrorToErrorCodeConverters
    {
        /// <summary>
        /// Used for key and pending-systems requests, where a missing resource means the key was
        /// not found.
        /// </summary>
        public static MessageBus.ErrorCode KeyAndPendingSystemsRequestErrorToErrorCode(this int errorCode)
        {
            switch ((ErrorCode)errorCode)
            {
                case ErrorCode.ValueInvalid:
                    return SaltServiceErrorCodes.InvalidArgument;
                case ErrorCode.ResourceIsNotPresent:
                    return SaltServiceErrorCodes.KeyNotFound;
                default:
                    break;
            }
            return MessageBus.Errors.SkylineErrorCodes.GenericError;
        }

        public static MessageBus.ErrorCode ErrorToErrorCode(this int errorCode)
        {
            switch ((ErrorCode)errorCode)
            {
                case ErrorCode.ValueInvalid:
                    return SaltServiceErrorCodes.InvalidArgument;
                // In this mapping a SystemNotFound value yields the group-not-found code.
                case ErrorCode.SystemNotFound:
                    return SaltServiceErrorCodes.GroupNotFound;
                case ErrorCode.NetSendFailed:
                    return MessageBus.Errors.SkylineErrorCodes.AmqpErrorPublishingMessage;
                case ErrorCode.OutOfMemory:
                    return MessageBus.Errors.SkylineErrorCodes.OutOfMemory;
                default:
                    break;
            }
            return MessageBus.Errors.SkylineErrorCodes.GenericError;
        }
    }
}
