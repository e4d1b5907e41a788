/*
 * HTTP implementation of the service list fetch: each GetEndpoints creates an HttpGetEndpointsCall
 * whose request is a plain GET to ServiceState.EndpointUrl, with no method override and no
 * credentials.
 */
using NationalInstruments.Web.RalmeMex.Base;

namespace NationalInstruments.Web.RalmeMex.Endpoints
{
    public class HttpEndpointService : BaseEndpointService
    {
        public HttpEndpointService(ServiceState serviceState) : base(serviceState)
        {
        }

        protected override BaseGetEndpointsCall GetEndpointsCall()
        {
            return new HttpGetEndpointsCall(this.ServiceState);
        }
        
        private class HttpGetEndpointsCall : BaseGetEndpointsCall
        {
            public HttpGetEndpointsCall(ServiceState serviceState)
                : base(serviceState)
            {
            }

            public override IServiceRequest CreateRequest()
            {
                // With no credentials passed, whether an auth token header is added depends on
                // ServiceState.GetSessionOrDefault(null).
                var request = new HttpServiceRequest(ServiceState.EndpointUrl, ServiceState, HttpMethods.GET, false);
                return request;
            }

        }
    }
}
