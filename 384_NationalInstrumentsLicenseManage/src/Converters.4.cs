/*
 * Converts public checkout requests and versions into the types of the interaction layer before
 * they are sent to it.
 */
using System;
using IC = NationalInstruments.LicenseManagement.ClientInteraction;

namespace NationalInstruments.LicenseManagement
{
    internal static partial class Converters
    {
        /// <summary>
        /// The version and the request type are converted first. Every checkout and checkin call in
        /// Client, and WizardResponse.GetActivationResult, go through this method, so a field added
        /// to CheckoutRequest has to be forwarded here.
        /// </summary>
        public static IC.CheckoutRequest ToInternalCheckoutRequest(this NationalInstruments.LicenseManagement.CheckoutRequest internalCheckoutRequest)
        {
            var version = internalCheckoutRequest.Version.ToInternalVersion();
            var requestType = internalCheckoutRequest.RequestType.ToInternalRequestType();

            return new IC.CheckoutRequest(internalCheckoutRequest.RequestName, version, requestType, internalCheckoutRequest.ClientId);
        }

        /// <summary>
        /// Only three version parts are carried: Major, Minor and Tiny.
        /// </summary>
        public static IC.Version ToInternalVersion(this NationalInstruments.LicenseManagement.Version version)
        {
            return new IC.Version(version.Major, version.Minor, version.Tiny);
        }
    }
}
