/*
 * Pre-validation step that makes sure a named service's base URI is known before a call runs.
 * While ServiceState.InitializedEndpoints is false, it fetches the service list through the
 * endpoint service. It stores each enabled entry that has a well-formed absolute base URI in the
 * shared ServiceState.ServiceEndpoints map, then marks the map initialized. Later validations only
 * look the name up. The outcome is reported through the ValidateComplete callback as success or as
 * a ServiceException.
 */
using System;

using NationalInstruments.Web.RalmeMex.Base;

namespace NationalInstruments.Web.RalmeMex.Endpoints
{
    public class EndpointPreValidate : IServicePreValidate
    {
        private string _endpointName;
        private IEndpointService _endpointService;
        private ServiceState _serviceState;

        public EndpointPreValidate(string endpointName, IEndpointService endpointService,
            ServiceState serviceState)
        {
            _endpointName = endpointName;
            _endpointService = endpointService;
            _serviceState = serviceState;
        }

        /// <summary>
        /// Succeeds only when the name is a key of the shared map; a missing name is reported with
        /// the same message as a failed fetch.
        /// </summary>
        private void VerifyEndpoint(ValidateComplete onComplete)
        {
            if (!_serviceState.ServiceEndpoints.ContainsKey(_endpointName))
            {
                onComplete(false, new ServiceException("Error getting service endpoints", ErrorCode.InternalError));
                return;
            }

            onComplete(true, null);
        }

        public void ValidateAsync(ValidateComplete onComplete)
        {
            if (!_serviceState.InitializedEndpoints)
            {
                _endpointService.GetEndpoints((args) =>
                {
                    // On a failed fetch InitializedEndpoints stays false, so the next validation
                    // fetches the list again.
                    if (args.Error == null)
                    {
                        bool isEndpointDisabled = false;

                        foreach (var svcXml in args.Result.Services)
                        {
                            // Disabled entries are never stored. When one matches the required
                            // name, the flag makes this call fail after the map has been filled.
                            if (!svcXml.Enabled)
                            {
                                if (svcXml.Name == _endpointName)
                                {
                                    isEndpointDisabled = true;
                                }
                                continue;
                            }

                            Uri serviceUri;
                            // Entries whose base is not an absolute URI are skipped without an
                            // error, so their name later fails VerifyEndpoint. A repeated name
                            // overwrites the earlier URI.
                            if (Uri.IsWellFormedUriString(svcXml.Base, UriKind.Absolute))
                            {
                                serviceUri = new Uri(svcXml.Base, UriKind.Absolute);
                                _serviceState.ServiceEndpoints[svcXml.Name] = serviceUri;
                            }
                        }
                            
                        // This is set even when the required name was not found, so later
                        // validations skip the fetch. After that, a disabled service is reported
                        // by VerifyEndpoint as missing rather than as disabled.
                        _serviceState.InitializedEndpoints = true;

                        if (isEndpointDisabled)
                        {
                            onComplete(false, new ServiceException("Required service is disabled", ErrorCode.InternalError));
                            return;
                        }

                        VerifyEndpoint(onComplete);
                    }
                    else
                    {
                        onComplete(false, new ServiceException("Error getting service endpoints", ErrorCode.InternalError));
                        return;
                    }
                });
            }
            else
            {
                VerifyEndpoint(onComplete);
            }
        }
    }
}
