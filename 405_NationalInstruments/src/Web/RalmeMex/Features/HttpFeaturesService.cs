/*
 * HTTP implementation of the features service. Each request creates an HttpGetFeaturesCall that
 * posts the features document to the URI stored under the "features" key of
 * ServiceState.ServiceEndpoints, using the collaborators given to the constructor.
 */
using NationalInstruments.Web.RalmeMex.Base;
using NationalInstruments.Web.RalmeMex.Endpoints;
using NationalInstruments.Web.RalmeMex.Auth;

namespace NationalInstruments.Web.RalmeMex.Features
{
    public class HttpFeaturesService : BaseFeaturesService
    {
        private ServiceState _serviceState;
        private IEndpointService _endpointService;
        private IAuthService _authService;

        public HttpFeaturesService(ServiceState serviceState, IEndpointService endpointService, IAuthService authService)
        {
            _serviceState = serviceState;
            _endpointService = endpointService;
            _authService = authService;
        }
        
        protected override BaseGetFeaturesCall GetFeaturesCall(FeaturesXml features)
        {
            return new HttpGetFeaturesCall(features, _serviceState, _endpointService, _authService);
        }

        private class HttpGetFeaturesCall : BaseGetFeaturesCall
        {
            public HttpGetFeaturesCall(FeaturesXml features, ServiceState serviceState, IEndpointService endpointService, IAuthService authService)
                : base(features, serviceState, endpointService, authService)
            {
            }

            public override IServiceRequest CreateRequest()
            {
                // The indexer throws if the key is absent; the endpoint pre-validator registered
                // in FeaturesServiceCall makes sure it is present before this runs. POST is sent
                // directly, without method override.
                var svcCall = new HttpServiceRequest(ServiceState.ServiceEndpoints["features"], ServiceState, HttpMethods.POST, false);
                return svcCall;
            }
        }
    }
}
