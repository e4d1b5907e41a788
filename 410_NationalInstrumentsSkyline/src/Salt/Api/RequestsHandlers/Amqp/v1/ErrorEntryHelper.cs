/*
 * Converts an Error into the ErrorEntry shape that AMQP responses carry. The name, args and info
 * text are copied, the numeric code becomes the status code, and the inner-error list starts out
 * empty.
 */
using System.Collections.Generic;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.Salt.SaltObjects;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v1
{
    static class ErrorEntryHelper
    {
        /// <summary>
        /// resourceType and resourceId are copied as given, so they stay null when the caller
        /// leaves them out.
        /// </summary>
        public static ErrorEntry CreateErrorEntryFromError(Error error, string resourceType = null, string resourceId = null)
        {
            return new ErrorEntry
            {
                Name = error.Name,
                Args = error.Args,
                Message = error.Info,
                StatusCode = error.Code.NumericCode.Value,
                ResourceType = resourceType,
                ResourceId = resourceId,
                InnerErrors = new List<ErrorEntry>()
            };
        }
    }
}
