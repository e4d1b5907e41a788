/*
 * Returns the managed systems that the minions facade finds for the requested ID, converted for
 * the response.
 */
using NationalInstruments.Skyline.Salt.Core.Minions;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Minions;
using NationalInstruments.Skyline.Salt.SaltMessages;
using NationalInstruments.Skyline.Salt.SaltObjects;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Errors;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core.Exceptions;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v1
{
    /// <summary>
    /// Class GetSystemsRequestHandler.
    /// </summary>
    internal static class GetSystemsRequestHandler
    {
        /// <summary>
        /// Handles the specified request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="facade">The facade.</param>
        /// <returns>SaltMessage.</returns>
        internal static ResponseMessage Handle(SaltGetSystemsRequest request, IMinionsFacade facade)
        {
            try
            {
                // ToList runs inside the try, so a ParseException raised while the result is
                // enumerated is caught, as well as one from the call itself.
                IEnumerable<MinionEntry> minionEntries = facade.GetMinions(request.RequestData.Id);

                // Success passes a new, empty ErrorEntry as the error argument rather than null.
                return new SaltGetSystemsResponse(
                    request,
                    new GetSystemsResponseData { ManagedSystems = minionEntries.ToList().ConvertAll(AmqpConversionHelper.ToManagedSystem) },
                    new ErrorEntry());
            }
            catch (ParseException e)
            {
                // Only ParseException is caught. It becomes invalid query syntax with the full
                // exception text from e.ToString().
                return new SaltGetSystemsResponse(request, null, ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.InvalidQuerySyntax, e.ToString())));
            }
        }
    }
}
