/*
 * Updates a system's keywords, properties and alias through the minions facade after checking that
 * the id and resource uri refer to a system. A failed check returns NotASystem without calling the
 * update. A partial-success exception from the facade is expanded into one inner error per invalid
 * keyword and per invalid property, plus an InvalidAlias error when the alias is an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Errors;
using NationalInstruments.Skyline.Salt.Core.Minions;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.SaltMessages;
using NationalInstruments.Skyline.Salt.SaltObjects;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v1
{
    internal static class UpdateMetadataRequestHandler
    {
        internal static SaltUpdateMetadataResponse Handle(SaltUpdateMetadataRequest request, IMinionsFacade minionsFacade)
        {
            // The check runs outside the try block, so exceptions it throws are not translated by
            // the catches below.
            if (!MinionHelpers.IsSystem(request.RequestData.Id, request.RequestData.ResourceUri, minionsFacade))
            {
                return new SaltUpdateMetadataResponse(request,
                    ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.NotASystem), null, request.RequestData.Id));
            }
            try
            {
                minionsFacade.UpdateMinionsMetadata(request.RequestData.Id, request.RequestData.ResourceUri, request.RequestData.PatchRequest.Keywords, request.RequestData.PatchRequest.Properties, request.RequestData.PatchRequest.Alias);
                return new SaltUpdateMetadataResponse(request, (ErrorEntry)null);
            }
            catch (EntryPointNotFoundException)
            {
                // An EntryPointNotFoundException from the update is reported as SystemNotFound,
                // tagged with the request id.
                return new SaltUpdateMetadataResponse(request,
                   ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.SystemNotFound), null, request.RequestData.Id));
            }
            catch (SkylinePartialSuccessException<UpdateMinionsMetadataResult> e)
            {
                var errorEntry = ErrorEntryHelper.CreateErrorEntryFromError(new Error(SkylineErrorCodes.OneOrMoreErrorsOccurred));
                // Only the first error entry of the exception is read for invalid keywords and
                // properties.
                foreach (var invalidKeyword in e.ErrorEntries.First().InvalidKeywords)
                {
                    errorEntry.InnerErrors.Add(ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.InvalidMetadataKeyword, new[] { invalidKeyword })));
                }
                foreach (KeyValuePair<string, string> invalidProperty in e.ErrorEntries.First().InvalidProperties)
                {
                    // Each invalid property passes both its key and its value as message
                    // arguments.
                    errorEntry.InnerErrors.Add(ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.InvalidMetadataProperty, new[] { invalidProperty.Key, invalidProperty.Value })));
                }
                // The alias error comes from the request, not from the exception: a null alias
                // adds nothing, and an empty one adds InvalidAlias.
                if (request.RequestData.PatchRequest.Alias != null && request.RequestData.PatchRequest.Alias.Length == 0)
                {
                    errorEntry.InnerErrors.Add(ErrorEntryHelper.CreateErrorEntryFromError(new Error(SaltServiceErrorCodes.InvalidAlias)));
                }
                return new SaltUpdateMetadataResponse(request, errorEntry);
            }
        }
    }
}
