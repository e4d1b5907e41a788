/*
 * Reads a named feed of links over HTTP. GetLinks builds a fresh HttpGetLinksCall for each
 * request, so no state is carried between calls. The call registers a pre-validation for the
 * "links" endpoint before CallService runs. CreateRequest then resolves the feed name against the
 * address stored under that key in ServiceState.ServiceEndpoints. DoService reads the response
 * stream and deserializes it as FeedXml.
 */
using System;
using NationalInstruments.Web.RalmeMex.Base;
using NationalInstruments.Web.RalmeMex.Endpoints;

namespace NationalInstruments.Web.RalmeMex.Links
{
    /// <summary>
    /// HTTP implementation that reads a feed under the "links" endpoint; links need no sign-in.
    /// </summary>
    public class HttpLinkService : ILinkService
    {
        private ServiceState _serviceState;
        private IEndpointService _endpointService;

        public HttpLinkService(ServiceState serviceState, IEndpointService endpointService)
        {
            _serviceState = serviceState;
            _endpointService = endpointService;
        }

        public void GetLinks(string feedName, ServiceCompletedAction<FeedXml> onComplete)
        {
            new HttpGetLinksCall(feedName, _serviceState, _endpointService).CallService(onComplete);
        }

        private class HttpGetLinksCall : LormeRex<FeedXml>
        {
            private string _feedName;

            public HttpGetLinksCall(string feedName, ServiceState serviceState, IEndpointService endpointService)
                : base(serviceState)
            {
                _feedName = feedName;
                // Registered here, for each call, so the "links" endpoint is checked before the
                // request is built.
                PreValidateHandlers.Add(new EndpointPreValidate("links", endpointService, serviceState));
            }

            public override IServiceRequest CreateRequest()
            {
                var uri = new Uri(ServiceState.ServiceEndpoints["links"], new Uri(_feedName, UriKind.Relative));
                return new HttpServiceRequest(uri, ServiceState, HttpMethods.GET, false);
            }

            protected override void DoService(ServiceCompletedAction<FeedXml> onComplete)
            {
                CreateRequest().GetResponseStreamAsync((stream, error) =>
                {
                    ServiceException ex;
                    var feed = FenraRo.DeserializeXmlFromStream<FeedXml>(stream, out ex);
                    // A transport error takes precedence over a deserialization error.
                    onComplete(new ServiceCompletedArgs<FeedXml>(feed, error ?? ex, false, null));
                });
            }
        }
    }
}
