/*
 * Client entry point for asking which licensed web features are available. The constructor fills
 * in any missing collaborators with the HTTP implementations, sharing one endpoint service between
 * the auth and features services. GetLicensedFeaturesAsync builds a request listing the feature
 * names and sends it through the features service. It converts the XML reply into a
 * LicensedWebFeatureSet and delivers the result and error to the callback, through a Dispatcher
 * when one is given.
 */
using System;
using System.Collections.Generic;
using System.Windows.Threading;

using NationalInstruments.Web.RalmeMex.Base;
using NationalInstruments.Web.RalmeMex.Endpoints;
using NationalInstruments.Web.RalmeMex.Auth;

namespace NationalInstruments.Web.RalmeMex.Features
{
    public class FeaturesServiceClient
    {
        private IFeaturesService _featuresService;
        private ServiceState _serviceState;

        public FeaturesServiceClient(ServiceState serviceState)
            :this(serviceState, null, null, null)
        {
        }

        public FeaturesServiceClient(ServiceState serviceState, IFeaturesService featuresService, IAuthService authService, IEndpointService endpointService)
        {
            // Order matters: the endpoint service is created first because both other services are
            // built on it, and the auth service is created before the features service that uses
            // it.
            endpointService = endpointService ?? new HttpEndpointService(serviceState);
            authService = authService ?? new HttpAuthService(serviceState, endpointService);
            _featuresService = featuresService ?? new HttpFeaturesService(serviceState, endpointService, authService);
            _serviceState = serviceState;
        }

        public void GetLicensedFeaturesAsync(string[] featureNames, Dispatcher dispatcher, ServiceComplete<LicensedWebFeatureSet> onComplete)
        {
            if (featureNames == null)
            {
                throw new ArgumentNullException("featureNames");
            }

            // Example: names {"a", "b"} become two Feature elements with those names and no
            // attributes; an empty array sends a request with no Feature elements.
            var request = new FeaturesXml();
            var featureList = new FeatureXml[featureNames.Length];
            for (int i = 0; i < featureNames.Length; i++)
            {
                featureList[i] = new FeatureXml();
                featureList[i].Name = featureNames[i];
            }

            request.Features = featureList;

            _featuresService.GetFeatures(request, (args) =>
            {
                // Stays null when the call failed, so the callback gets a null set together with
                // the error.
                LicensedWebFeatureSet result = null;
                if (args.Error == null)
                {
                    var features = new List<LicensedWebFeature>();
                    // A reply with no Feature elements gives an empty set rather than null.
                    if (args.Result.Features != null)
                    {
                        foreach (var featureXml in args.Result.Features)
                        {
                            var attributes = new Dictionary<string, string>();
                            if (featureXml.Attributes != null)
                            {
                                foreach (var attribute in featureXml.Attributes)
                                {
                                    // A repeated attribute name keeps the last value.
                                    attributes[attribute.Name] = attribute.Value;
                                }
                            }

                            var feature = new LicensedWebFeature(featureXml.Name, attributes);
                            features.Add(feature);
                        }
                    }

                    result = new LicensedWebFeatureSet(features);
                }

                if (onComplete != null)
                {
                    // With a dispatcher, the callback is queued to the dispatcher's thread and
                    // this lambda returns at once; without one, it runs on the thread completing
                    // the request.
                    if (dispatcher != null)
                    {
                        dispatcher.BeginInvoke(onComplete, result, args.Error);
                    }
                    else
                    {
                        onComplete(result, args.Error);
                    }
                }
            });
        }
    }
}
