/*
 * Decides whether a remote endpoint can be reached by trying a ping first and, only if that fails,
 * a web request to the configured address. The web path retries on failures that h.A accepts as
 * web exceptions, calling h.A(uri, …) between attempts, and stops after the third counted failure.
 * The field failureCount is shared state: each web check resets it, and FailureCount exposes it
 * afterwards.
 */
namespace App.Activation {
    using Licensing;
    using NationalInstruments.LicenseManagement.Engine;
    using System;
    using System.Net;
    using System.Net.NetworkInformation;
    
    internal class ConnectionChecker {
        /// <summary>
        /// Number of counted web failures in the most recent TryWebRequest call; it stays zero when
        /// ping alone succeeds, because the web path then never runs.
        /// </summary>
        private int failureCount;
        
        internal am WebClient { get; set; } = new aV();
        
        internal j PingClient { get; set; } = new au();
        
        internal int FailureCount {
            get {
                return this.failureCount;
            }
        }
        
        public bool IsReachable() {
            // The || short-circuits, so the web request runs only when the ping did not return
            // Success.
            return this.TryPing() || this.TryWebRequest();
        }
        
        private bool TryPing() {
            PingReply reply = null;
            try {
                reply = this.PingClient.A();
            }
            catch (Exception ex) {
                Logger.LogException(ResourceStrings.cI(), ex);
                reply = null;
            }
            // A thrown ping is logged and gives a null reply, and null?.Status never equals
            // Success, so the result is false.
            return reply?.Status == IPStatus.Success;
        }
        
        private bool TryWebRequest() {
            bool retry;
            bool reachable = false;
            bool firstFailure = true;
            this.failureCount = 0;
            // Without the address of the service (its string table is not in the tree) there is nothing to reach.
            Uri uri;
            // An address that does not parse as an absolute URI ends the check at once, with
            // failureCount still zero.
            if (!Uri.TryCreate(ConfigValues.GetCustomerLabel(), UriKind.Absolute, out uri)) {
                return false;
            }
            do {
                retry = false;
                try {
                    reachable = this.WebClient.A(uri);
                }
                catch (Exception ex) {
                    retry = true;
                    // Non-web exceptions give h.A a null argument; when h.A rejects an exception
                    // it is logged and the loop ends.
                    if (h.A(ex as WebException)) {
                        this.failureCount++;
                        // The first counted failure always retries after h.A(uri, h.ql.fO); later
                        // ones retry only when h.A(uri, h.ql.fo) returns false.
                        if (firstFailure) {
                            h.A(uri, h.ql.fO);
                            firstFailure = false;
                        }
                        else {
                            retry = !h.A(uri, h.ql.fo);
                        }
                        // Trace: failures one and two may retry, and the third always stops, so at
                        // most three attempts throw.
                        if (this.failureCount >= 3) {
                            retry = false;
                        }
                    }
                    else {
                        Logger.LogException(ResourceStrings.ci(), ex);
                        retry = false;
                    }
                }
            }
            while (retry);
            return reachable;
        }
    }
}
