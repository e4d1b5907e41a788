/*
 * HTTP version of the feedback service: it keeps its constructor's state and dependencies. For
 * each submission it creates a call that builds a POST request to the endpoint stored under
 * "feedback".
 */
using NationalInstruments.Web.RalmeMex.Base;
using NationalInstruments.Web.RalmeMex.Auth;
using NationalInstruments.Web.RalmeMex.Endpoints;

namespace NationalInstruments.Web.RalmeMex.Feedback
{
    public class HttpFeedbackService : BaseFeedbackService
    {
        private ServiceState _serviceState;
        private IEndpointService _endpointService;
        private IAuthService _authService;

        public HttpFeedbackService(
            ServiceState serviceState,
            IEndpointService endpointService,
            IAuthService authService)
        {
            this._serviceState = serviceState;
            this._endpointService = endpointService;
            this._authService = authService;
        }

        protected override BaseSubmitFeedbackCall SubmitFeedbackCall(FeedbackXml feedback)
        {
            // Every call gets the same stored ServiceState and services, so submissions share one
            // state.
            return new HttpSubmitFeedbackCall(feedback, _serviceState, _endpointService, _authService);
        }

        private class HttpSubmitFeedbackCall : BaseSubmitFeedbackCall
        {
            public HttpSubmitFeedbackCall(FeedbackXml feedback, ServiceState serviceState, IEndpointService endpointService, IAuthService authService)
                : base(feedback, serviceState, endpointService, authService)
            { }

            public override IServiceRequest CreateRequest()
            {
                // This key must match the "feedback" name the base call gives to
                // EndpointPreValidate.
                var endpoint = ServiceState.ServiceEndpoints["feedback"];
                return new HttpServiceRequest(endpoint, ServiceState, HttpMethods.POST, false);
            }
        }
    }
}
