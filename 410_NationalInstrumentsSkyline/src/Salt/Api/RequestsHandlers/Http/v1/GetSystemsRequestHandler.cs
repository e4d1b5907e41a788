/*
 * Lists managed systems over HTTP, either all of them or those matching one id. Null entries are
 * dropped and each minion is converted to its HTTP form. When an id was given and nothing matches,
 * a SystemNotFound error is sent on the request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.Salt.Core.Minions;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Minions;
using NationalInstruments.Skyline.Sysmgmt.Http;
using NationalInstruments.Skyline.SkylineUtilities.WebServices;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Http.v1
{
    internal static class GetSystemsRequestHandler
    {
        //Handles Get Request for the /v1/systems url
        internal static List<ManagedSystem> Handle(IHttpRequest request, IMinionsFacade minionsFacade, ITraceLogger TraceLogger, String id = null)
        {
            //removes null entries, which get filtered out due to invalid caracters in the id
            List<ManagedSystem> systems =
                minionsFacade.GetMinions(id).Where(system => system != null).ToList()
                    .ConvertAll(MinionsConversionHelpers.ToHttpManagedSystem);
            /* URL NOT FOUND 404*/
            if (systems.Count == 0 && id != null)
            {
                // Logs and sends the error only when a specific id was requested; an empty list
                // with no id is a normal result.
                TraceLogger.Error(SaltServiceErrorCodes.InvalidQuerySyntax.Message);
                request.SendResponse(new HttpResponse(new Error(SaltServiceErrorCodes.SystemNotFound)));
            }
            // The list is returned even after the not-found response has been sent, in which case
            // it is empty.
            return systems;
        }
    }
}
