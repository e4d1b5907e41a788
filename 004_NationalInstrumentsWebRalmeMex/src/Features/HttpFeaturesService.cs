/*
 * HTTP version of the features service: it keeps the state and dependencies it is constructed
 * with. For each lookup it creates a call whose only job beyond the base class is to build a POST
 * request to the endpoint stored under "features".
 */
using NationalInstruments.Web.RalmeMex.Auth;
using NationalInstruments.Web.RalmeMex.Base;
using NationalInstruments.Web.RalmeMex.Endpoints;

namespace NationalInstruments.Web.RalmeMex.Features
{
    public class HttpFeaturesService : BaseFeaturesService
    {
        private ServiceState _serviceState;
        private IEndpointService _endpointService;
        private IAuthService _authService;

        public HttpFeaturesService(
            ServiceState serviceState, 
            IEndpointService endpointService,
            IAuthService authService)
        {
            this._serviceState = serviceState;
            this._endpointService = endpointService;
            this._authService = authService;
        }

        protected override BaseGetFeaturesCall GetFeaturesCall(FeaturesXml features)
        {
            // The stored dependencies are passed to every call, so all calls share one
            // ServiceState.
            return new HttpGetFeaturesCall(features, _serviceState, _endpointService, _authService);
        }

        private class HttpGetFeaturesCall : BaseGetFeaturesCall
        {
            public HttpGetFeaturesCall(FeaturesXml features, ServiceState serviceState, IEndpointService endpointService, IAuthService authService)
                : base(features, serviceState, endpointService, authService)
            { }

            public override IServiceRequest CreateRequest()
            {
                // The key must match the "features" name given to EndpointPreValidate in the base
                // call.
                var endpoint = ServiceState.ServiceEndpoints["features"];
                return new HttpServiceRequest(endpoint, ServiceState, HttpMethods.POST, false);
            }
        }
    }
}
