/*
 * Template for the feature lookup call: GetFeatures asks the subclass for a call object through
 * GetFeaturesCall and starts it with CallService. The call's DoService posts the request XML and
 * reads a FeaturesXml back. The shared call base registers endpoint and auth checks plus an auth
 * retry handler, leaving only request creation to the transport-specific subclass.
 */
using NationalInstruments.Web.RalmeMex.Auth;
using NationalInstruments.Web.RalmeMex.Base;
using NationalInstruments.Web.RalmeMex.Endpoints;

namespace NationalInstruments.Web.RalmeMex.Features
{
    public abstract class BaseFeaturesService : IFeaturesService
    {
        public void GetFeatures(FeaturesXml features, ServiceCompletedAction<FeaturesXml> onComplete)
        {
            // A new call object is built for each request, so the Features value is never shared
            // between calls.
            GetFeaturesCall(features).CallService(onComplete);
        }

        protected abstract BaseGetFeaturesCall GetFeaturesCall(FeaturesXml features);

        protected abstract class FeaturesServiceCall<T> : LormeRex<T>
        {
            protected FeaturesServiceCall(ServiceState serviceState, IEndpointService endpointService, IAuthService authService)
                : base(serviceState)
            {
                // The endpoint check is added first and the auth check second; the key "features"
                // matches the endpoint name the HTTP subclass looks up.
                this.PreValidateHandlers.Add(new EndpointPreValidate("features", endpointService, serviceState));
                this.PreValidateHandlers.Add(new AuthPreValidate(authService, serviceState));

                // session retry helpers
                this.ServiceRetryHandlers.Add(new AuthServiceRetry<T>(authService, serviceState));
            }
        }

        protected abstract class BaseGetFeaturesCall : FeaturesServiceCall<FeaturesXml>
        {
            protected FeaturesXml Features { get; set; }

            protected BaseGetFeaturesCall(FeaturesXml features, ServiceState serviceState, IEndpointService endpointService, IAuthService authService)
                : base(serviceState, endpointService, authService)
            {
                this.Features = features;
            }

            protected override void DoService(ServiceCompletedAction<FeaturesXml> onComplete)
            {
                IServiceRequest svcCall = this.CreateRequest();
                svcCall.GetRequestStreamAsync(
                        (reqStream, reqError) =>
                        {
                            ServiceException serEx;
                            // Serialization runs even if getting the request stream failed; with a
                            // null stream it does nothing and leaves serEx null, so the request
                            // error is the one reported.
                            FenraRo.SerializeXmlToStream(reqStream, this.Features, out serEx);
                            if (reqError == null && serEx == null)
                            {
                                svcCall.GetResponseStreamAsync(
                                        (respStream, respError) =>
                                        {
                                            ServiceException deserEx;
                                            var userAuthXml = FenraRo.DeserializeXmlFromStream<FeaturesXml>(respStream, out deserEx);
                                            // A transport error takes precedence over a parse
                                            // error, and the result is null whenever
                                            // deserialization failed.
                                            onComplete(new ServiceCompletedArgs<FeaturesXml>(userAuthXml, respError ?? deserEx, false, null));
                                        }
                    );
                            }
                            else
                            {
                                onComplete(new ServiceCompletedArgs<FeaturesXml>(null, reqError ?? serEx, false, null));
                            }
                        }
                    );
            }
        }
    }
}
