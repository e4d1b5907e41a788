/*
 * Plugs the activation client into the activation handler's steps: requests go through
 * ActivationClient, either blocking or with a cancellation token, the same client parses the
 * returned text, and package responses become activation code records.
 */
using App.Activation;
using NationalInstruments.LicenseManagement.Activation;
using System.Threading;
using System.Threading.Tasks;

namespace Licensing
{
    internal sealed class ActivationAdapter : ActivationHandler
    {
        protected override string FetchResponse(ActivationRequest request)
        {
            return ActivationClient.RequestActivation(request);
        }

        protected override Task<string> FetchResponseAsync(ActivationRequest request, CancellationToken token)
        {
            return ActivationClient.RequestActivationAsync(request, token);
        }

        protected override ActivationResponse ParseResponse(string response)
        {
            return ActivationClient.ParseActivationForm(response);
        }

        protected override ActivationCodeRecord CreatePackageLicense(PackageActivationRequest request, PackageActivationResponse response)
        {
            // When the response's D() is null, the serial number from the request is used instead.
            return new ActivationCodeRecord(response.c(), response.D() ?? request.SerialNumber, response.b(), response.C());
        }
    }
}
