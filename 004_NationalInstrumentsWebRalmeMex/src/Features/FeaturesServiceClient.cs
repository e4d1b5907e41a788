/*
 * Public entry point for asking which named features are licensed. The constructor wires the
 * endpoint, auth and features services, creating HTTP defaults for any not supplied.
 * GetLicensedFeaturesAsync wraps the names in a FeaturesXml request and turns the reply into a
 * LicensedWebFeatureSet. It hands the set and any error to the caller, on a dispatcher if one is
 * given.
 */
using System;
using System.Collections.Generic;
using System.Windows.Threading;
using NationalInstruments.Web.RalmeMex.Auth;
using NationalInstruments.Web.RalmeMex.Endpoints;

namespace NationalInstruments.Web.RalmeMex.Features
{
    public class FeaturesServiceClient
    {
        private IFeaturesService _featuresService;

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        private ServiceState _serviceState;

        public FeaturesServiceClient(ServiceState serviceState)
            : this(serviceState, null, null, null)
        {
        }

        public FeaturesServiceClient(
            ServiceState serviceState,
            IFeaturesService featuresService,
            IAuthService authService,
            IEndpointService endpointService)
        {
            // Order matters: the default auth service needs the endpoint service, and the default
            // features service needs both, so each is resolved before the next is built.
            endpointService =  endpointService ?? new HttpEndpointService(serviceState);
            authService = authService ?? new HttpAuthService(serviceState, endpointService);
            this._featuresService = featuresService ?? new HttpFeaturesService(serviceState, endpointService, authService);
            this._serviceState = serviceState;
        }

        public void GetLicensedFeaturesAsync(string[] featureNames, Dispatcher dispatcher, ServiceComplete<LicensedWebFeatureSet> onComplete)
        {
            // Checked up front so a null array throws synchronously instead of failing inside the
            // async call; an empty array is allowed and sends a request with no Feature elements.
            if(featureNames == null)
            {
                throw new ArgumentNullException("featureNames");
            }

            FeaturesXml requestXml = new FeaturesXml();
            FeatureXml[] featureNamesXml = new FeatureXml[featureNames.Length];
            for (int i = 0; i < featureNames.Length; ++i)
            {
                // Only Name is set; Attributes stays null and is left out of the request XML.
                featureNamesXml[i] = new FeatureXml();
                featureNamesXml[i].Name = featureNames[i];
            }
            requestXml.Features = featureNamesXml;

            _featuresService.GetFeatures(requestXml, args =>
                {
                    // convert the result
                    LicensedWebFeatureSet returnVal = null;
                    // On error the callback receives null along with the error; otherwise a set is
                    // always built, and it is empty when the reply lists no features.
                    if (args.Error == null)
                    {
                        List<LicensedWebFeature> featuresList = new List<LicensedWebFeature>();
                        if (args.Result.Features != null)
                        {
                            foreach (FeatureXml featureXml in args.Result.Features)
                            {
                                Dictionary<string, string> attributes = new Dictionary<string, string>();
                                if (featureXml.Attributes != null)
                                {
                                    foreach (FeatureAttributeXml nameValPair in featureXml.Attributes)
                                    {
                                        // If two attributes share a name, the later value
                                        // overwrites the earlier one; a null name would throw
                                        // here.
                                        attributes[nameValPair.Name] = nameValPair.Value;
                                    }
                                }

                                LicensedWebFeature lwf = new LicensedWebFeature(featureXml.Name,attributes);
                                featuresList.Add(lwf);
                            }
                        }
                        returnVal = new LicensedWebFeatureSet(featuresList);
                    }
                    
                    // invoke the callback
                    if (onComplete != null)
                    {
                        if (dispatcher != null)
                        {
                            // BeginInvoke queues the callback on the dispatcher's thread and
                            // returns at once; without a dispatcher, the callback runs on whatever
                            // thread completed the service call.
                            dispatcher.BeginInvoke(onComplete, returnVal, args.Error);
                        }
                        else
                        {
                            onComplete(returnVal, args.Error);
                        }
                    }
                }
            );
        }
    }
}
