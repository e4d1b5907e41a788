/*
 * Turns a link feed into a dictionary of absolute addresses, keyed by resource Id. The constructor
 * wires an HttpLinkService to an HttpEndpointService, both over the same ServiceState. GetLinks
 * filters and maps the feed's resources. It then hands the result and any error to the caller,
 * either through a dispatcher or inline.
 */
using System;
using System.Collections.Generic;
using System.Windows.Threading;
using NationalInstruments.Web.RalmeMex.Base;
using NationalInstruments.Web.RalmeMex.Endpoints;

namespace NationalInstruments.Web.RalmeMex.Links
{
    /// <summary>
    /// Entry point for link queries: reads a feed and hands back its links by key.
    /// </summary>
    public class LinkServiceClient
    {
        private ILinkService _linkService;

        public LinkServiceClient(ServiceState serviceState)
        {
            _linkService = new HttpLinkService(serviceState, new HttpEndpointService(serviceState));
        }

        public void GetLinks(string feedName, Dispatcher dispatcher, ServiceComplete<Dictionary<string, Uri>> onComplete)
        {
            _linkService.GetLinks(feedName, args =>
            {
                // Left null when the call failed, so the callback then gets null and the error.
                Dictionary<string, Uri> links = null;
                if (args.Error == null)
                {
                    links = new Dictionary<string, Uri>();
                    // A feed with no Resources yields an empty dictionary, not null.
                    foreach (StatusResourceXml resource in args.Result.Resources ?? new StatusResourceXml[0])
                    {
                        // Entries without an absolute address are left out.
                        if (resource.Link != null && Uri.IsWellFormedUriString(resource.Link.Href, UriKind.Absolute))
                        {
                            // This is an indexer assignment, so with duplicate Ids the last entry
                            // wins and nothing throws.
                            links[resource.Id] = new Uri(resource.Link.Href, UriKind.Absolute);
                        }
                    }
                }

                if (onComplete != null)
                {
                    if (dispatcher != null)
                    {
                        // Queued asynchronously, so the callback runs later on the dispatcher's
                        // thread.
                        dispatcher.BeginInvoke(onComplete, links, args.Error);
                    }
                    else
                    {
                        // Runs on whatever thread completed the service call.
                        onComplete(links, args.Error);
                    }
                }
            });
        }
    }
}
