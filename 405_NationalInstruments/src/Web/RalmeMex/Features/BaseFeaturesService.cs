/*
 * Base for the features service: GetFeatures asks the subclass for a call object built around the
 * request document and runs it through LormeRex.CallService. Every features call first checks that
 * the features endpoint is known, then runs the authentication pre-validator. It retries through
 * the auth retry handler when that handler accepts an error. DoService sends the request as XML in
 * the body and reads the reply back as FeaturesXml.
 */
using System.Xml.Serialization;

using NationalInstruments.Core;
using NationalInstruments.Web.RalmeMex.Base;
using NationalInstruments.Web.RalmeMex.Auth;
using NationalInstruments.Web.RalmeMex.Endpoints;

namespace NationalInstruments.Web.RalmeMex.Features
{
    public abstract class BaseFeaturesService : IFeaturesService
    {
        protected abstract class FeaturesServiceCall<T> : LormeRex<T>
        {
            protected FeaturesServiceCall(ServiceState serviceState, IEndpointService endpointService, IAuthService authService)
                : base(serviceState)
            {
                // Order matters: the endpoint check runs first, so ServiceEndpoints holds the
                // features entry by the time CreateRequest needs it.
                PreValidateHandlers.Add(new EndpointPreValidate("features", endpointService, serviceState));
                PreValidateHandlers.Add(new AuthPreValidate(authService, serviceState));
                ServiceRetryHandlers.Add(new AuthServiceRetry<T>(authService, serviceState));
            }
        }

        protected abstract class BaseGetFeaturesCall : FeaturesServiceCall<FeaturesXml>
        {
            protected FeaturesXml Features { get; set; }
            protected BaseGetFeaturesCall(FeaturesXml features, ServiceState serviceState, IEndpointService endpointService, IAuthService authService)
                : base(serviceState, endpointService, authService)
            {
                Features = features;
            }

            protected override void DoService(ServiceCompletedAction<FeaturesXml> onComplete)
            {
                var svcCall = CreateRequest();
                svcCall.GetRequestStreamAsync((reqStream, reqError) =>
                {
                    ServiceException ex;
                    // This runs even when reqError is set; reqStream is then null,
                    // SerializeXmlToStream does nothing and leaves ex null, so reqError is what
                    // gets reported. Writing also closes the request stream before the response is
                    // requested.
                    FenraRo.SerializeXmlToStream(reqStream, Features, out ex);
                    if (reqError == null && ex == null)
                    {
                        svcCall.GetResponseStreamAsync((respStream, respError) =>
                        {
                            ServiceException parseException;
                            var resultObj = FenraRo.DeserializeXmlFromStream<FeaturesXml>(respStream, out parseException);
                            // A transport or status error takes precedence over a parse error;
                            // with a null response stream the result is null.
                            onComplete(new ServiceCompletedArgs<FeaturesXml>(resultObj, respError ?? parseException, false, null));
                        });
                    }
                    else
                    {
                        onComplete(new ServiceCompletedArgs<FeaturesXml>(null, reqError ?? ex, false, null));
                    }
                });
            }
        }

        protected abstract BaseGetFeaturesCall GetFeaturesCall(FeaturesXml features);

        public void GetFeatures(FeaturesXml features, ServiceCompletedAction<FeaturesXml> onComplete)
        {
            GetFeaturesCall(features).CallService(onComplete);
        }

    }
}
