// The activation web client's types that no part holds: only the members the tree calls. The activation service is a
// licence server and is not rebuilt: its address and the licence key pattern are not in the tree, so no request reaches
// a service and no key text is recognized.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.LicenseManagement.Activation;

namespace App.Activation
{
    /// <summary>The activation code a package was activated with, and the keycode it gave.</summary>
    internal sealed class ActivationCodeRecord
    {
        private readonly string activationCode;
        private readonly string serialNumber;
        private readonly string packageName;
        private readonly string keycode;

        public ActivationCodeRecord(string activationCode, string serialNumber, string packageName, string keycode)
        {
            this.activationCode = activationCode;
            this.serialNumber = serialNumber;
            this.packageName = packageName;
            this.keycode = keycode;
        }

        public string GetActivationCode() => activationCode;

        public string GetSerialNumber() => serialNumber;

        public string GetPackageName() => packageName;

        public string GetKeycode() => keycode;
    }

    /// <summary>The activation service's answer: its result code and the package answers.</summary>
    internal sealed class ActivationResponse
    {
        private readonly int resultCode;
        private readonly IEnumerable<PackageActivationResponse> packageResponses;
        private readonly IEnumerable<PackageActivationResponse> secondResponses;

        public ActivationResponse(int resultCode, IEnumerable<PackageActivationResponse> packageResponses, IEnumerable<PackageActivationResponse> secondResponses)
        {
            this.resultCode = resultCode;
            this.packageResponses = packageResponses;
            this.secondResponses = secondResponses;
        }

        /// <summary>The package answers, or null when the result code is not 0.</summary>
        public IEnumerable<PackageActivationResponse> A() => packageResponses;

        public int B() => resultCode;

        /// <summary>The batch-feature answers (entitlement lines in the form answer).</summary>
        public IEnumerable<PackageActivationResponse> GetSecondResponses() => secondResponses;
    }

    /// <summary>An activation request with the answer it got.</summary>
    internal sealed class ResponseBundle
    {
        private readonly ActivationRequest request;
        private readonly ActivationResponse response;

        public ResponseBundle(ActivationRequest request, ActivationResponse response)
        {
            this.request = request;
            this.response = response;
        }

        public ActivationRequest A() => request;

        public ActivationResponse a() => response;

        /// <summary>
        /// Each requested package and batch feature with the answer for the same package name and version; a request
        /// the service didn't answer maps to null.
        /// </summary>
        public IReadOnlyDictionary<PackageActivationRequest, PackageActivationResponse> C()
        {
            List<PackageActivationResponse> answers = (response?.A() ?? Enumerable.Empty<PackageActivationResponse>()).Concat(response?.GetSecondResponses() ?? Enumerable.Empty<PackageActivationResponse>()).ToList();
            Dictionary<PackageActivationRequest, PackageActivationResponse> result = new Dictionary<PackageActivationRequest, PackageActivationResponse>();
            foreach (PackageActivationRequest packageRequest in request.PackageActivationRequests.Concat(request.BatchFeatures))
            {
                result[packageRequest] = answers.FirstOrDefault(x => x != null && StringComparer.OrdinalIgnoreCase.Equals(x.b(), packageRequest.PackageName) && x.PackageVersion == packageRequest.PackageVersion);
            }

            return result;
        }
    }

    /// <summary>The entitlement line a keycode was issued for, and the activation window in days.</summary>
    internal struct ExpirationInfo
    {
        public ExpirationInfo(string entitlementLineId, string entitlementLineHash, int windowSize)
        {
            EntitlementLineId = entitlementLineId;
            EntitlementLineHash = entitlementLineHash;
            WindowSize = windowSize;
        }

        public string EntitlementLineId { get; }

        public string EntitlementLineHash { get; }

        public int WindowSize { get; }
    }

    internal static class ActivationCodeProvider
    {
        /// <summary>The activation code service's address is not in the tree: there is none.</summary>
        public static Task<string> GetServiceUrlAsync(CancellationToken cancellationToken)
        {
            return Task.FromResult<string>(null);
        }
    }

    internal static class LicenseKeyPatterns
    {
        /// <summary>The licence key pattern is not in the tree: this one matches no text.</summary>
        public static readonly Regex KeyRegex = new Regex("(?!)");
    }

    /// <summary>Handling of failed connections (such as asking for proxy credentials); it is not in the tree, so no failure is handled.</summary>
    internal static class h
    {
        internal enum ql
        {
            fO,
            fo,
        }

        /// <summary>Whether the failure is one this class handles.</summary>
        public static bool A(WebException exception) => false;

        /// <summary>Handles a failed connection to the address; true when handled.</summary>
        public static bool A(Uri uri, ql attempt) => false;
    }

    /// <summary>Checks that an address answers a web request.</summary>
    internal interface am
    {
        bool A(Uri uri);
    }

    internal sealed class aV : am
    {
        public bool A(Uri uri)
        {
            WebRequest request = WebRequest.Create(uri);
            request.Method = "HEAD";
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                return response.StatusCode == HttpStatusCode.OK;
            }
        }
    }

    /// <summary>Pings the activation service's host.</summary>
    internal interface j
    {
        PingReply A();
    }

    internal sealed class au : j
    {
        public PingReply A()
        {
            using (Ping ping = new Ping())
            {
                return ping.Send(new Uri(ConfigValues.GetCustomerLabel()).Host);
            }
        }
    }
}
