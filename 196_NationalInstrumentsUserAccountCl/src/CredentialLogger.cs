/*
 * Forwards the account's user identifier to a license-compliance service taken from the
 * composition host. Initialize must run first, because UserAccountChanged does nothing while no
 * logger is held.
 */
using System;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.UsageDataLogging;

namespace NationalInstruments.UserAccount.ClientAdapter
{
    internal static class CredentialLogger
    {
        private static ILicenseCompliance _slcpLogger;

        public static void Initialize(ICompositionHost host)
        {
            if (host != null)
            {
                // A null host leaves any earlier logger in place.
                _slcpLogger = host.GetSharedExportedValueOrDefault<ILicenseCompliance>();
            }
        }

        public static void UserAccountChanged(AppCredentials credentials)
        {
            // Exceptions accepted by ShouldExceptionBeCaught are swallowed here, and credentials
            // without a user identifier are not reported.
            try
            {
                if (_slcpLogger != null && !string.IsNullOrEmpty(credentials.UserIdentifier))
                {
                    _slcpLogger.UpdateUserAccountInfo(credentials.UserIdentifier);
                }
            }
            catch (Exception ex) when (ex.ShouldExceptionBeCaught())
            {
            }
        }
    }
}
