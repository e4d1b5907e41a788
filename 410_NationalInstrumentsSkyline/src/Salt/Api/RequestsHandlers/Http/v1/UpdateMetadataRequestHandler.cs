/*
 * Updates the keywords, properties and alias of one system over HTTP. Request fields that were not
 * set become null before the facade call, while keywords or properties that were set to null
 * become empty collections. Full success sends NoContent, and an unknown system sends
 * SystemNotFound. A partial failure returns a PartialSuccessResponse listing each bad keyword,
 * each bad property and a bad alias.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Errors;
using NationalInstruments.Skyline.Salt.Core.Minions;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Sysmgmt.Http;
using NationalInstruments.Skyline.SkylineUtilities.WebServices;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Http.v1
{
    internal static class UpdateMetadataRequestHandler
    {
        //Handles Patch Request for the /v1/systems/$id url
        internal static PartialSuccessResponse Handle(IMinionsFacade minionsFacade, IHttpRequest request, SystemPatchRequest systemPatchRequest, string minionId)
        {
            try
            {
                // Example: when Keywords is marked as set but holds null, an empty list is passed;
                // when it is not set, null is passed. The facade thus gets different values for
                // the two cases.
                var keywords = systemPatchRequest.IsKeywordsSet
                    ? systemPatchRequest.Keywords ?? new List<string>()
                    : null;
                var properties = systemPatchRequest.IsPropertiesSet
                    ? systemPatchRequest.Properties ?? new Dictionary<string, string>()
                    : null;
                // An alias that is set but empty is passed as null, the same as an alias that is
                // not set.
                var alias = systemPatchRequest.IsAliasSet && !string.IsNullOrEmpty(systemPatchRequest.Alias) 
                    ? systemPatchRequest.Alias 
                    : null;

                // The "system" argument is fixed for every call from this handler.
                minionsFacade.UpdateMinionsMetadata(minionId, "system", keywords, properties, alias);
            }
            /*URL NOT FOUND 404*/
            catch (EntryPointNotFoundException)
            {
                request.SendResponse(new HttpResponse(new Error(SaltServiceErrorCodes.SystemNotFound, minionId)));
                return null;
            }
            catch (SkylinePartialSuccessException<UpdateMinionsMetadataResult> e)
            {
                // A set but empty alias is reported as an error only here, when the facade has
                // already raised a partial-success exception.
                var isSetEmptyAlias = systemPatchRequest.IsAliasSet && string.IsNullOrEmpty(systemPatchRequest.Alias);
                HttpError httpError = new HttpError(new Error(SkylineErrorCodes.OneOrMoreErrorsOccurred));

                // Only the first result entry is read, for both its invalid keywords and its
                // invalid properties.
                foreach (var keyword in e.ErrorEntries.First().InvalidKeywords)
                    httpError.AddInnerError(new Error(SaltServiceErrorCodes.InvalidMetadataKeyword, keyword), "Minion", minionId);

                foreach (var pair in e.ErrorEntries.First().InvalidProperties)
                    httpError.AddInnerError(new Error(SaltServiceErrorCodes.InvalidMetadataProperty, pair.Key, pair.Value), "Minion", minionId);

                if(isSetEmptyAlias)
                    httpError.AddInnerError(new Error(SaltServiceErrorCodes.InvalidAlias), "Minion", minionId);

                return new PartialSuccessResponse { Error = httpError };
            }
            // Reached only when the update raised none of the caught exceptions.
            request.SendResponse(HttpResponse.NoContent);
            return null;
        }
    }
}
