using Ivi.Driver;
using NationalInstruments.InstrumentFramework.Resources;
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.TelveRex.Internal
{
    internal static class Constants
    {
        /// <summary>
        /// Compared as a System.Version against the installed driver version, so it must stay in
        /// dotted numeric form.
        /// </summary>
        public const string MinimumDriverVersion = "18.1";

        public const string NativeScopeDriverDll = "telveRex_64.dll";

        public const double RequiredFormatVersion = 1.0;

        public const string RequiredDriverType = "NI-SCOPE";

        public const string PackageManagerName = "ni-scope-runtime-core";

        public const string ScopeExpertName = "telverexscx";

        public const string ScopeExpertNameForBlackout = "telverex5164";

        public const string ScopeExpertNameForCrimson = "telverex5110";

        public const string ScopeExpertNameForShockwave = "ni-hsai";

        /// <summary>
        /// Raised by a read when the trigger count did not match; the debug strategy catches this
        /// code and returns no waveforms instead of failing.
        /// </summary>
        public const int TriggerHasNotOccurredErrorCode = -1074118634;

        public static Tuple<UInt64, string> DeviceNameForDemoModeProductId
        {
            // Pairs the product ID reported for a simulated device with the display name shown for
            // it.
            get { return Tuple.Create<UInt64, string>(1985529028, Resources.Strings.Simulated + "Scope"); }
        }

        /// <summary>
        /// Each get builds a new dictionary, so callers cannot alter the shared mapping; entries
        /// map a negative driver error code to the message shown in its place.
        /// </summary>
        public static IDictionary<int, string> DriverErrorCodesToBeOverridden
        {
            get { return new Dictionary<int, string> { { -201232, Strings.MXSStorageError }, { -1074097833, Strings.ThriftTimeOutError } }; }
        }

        // IMPORTANT Always modify at the same time with DriverErrorCodesRequiringMonitorModeChange.
        public static IEnumerable<int> DriverErrorCodesToBeSuppressed
        {
            get
            {
                // Returns a fresh list on every get, so callers may not rely on reference equality
                // or keep edits between calls.
                return new List<int>
                {
                    // Per driver team, these error codes are erroneously reported due to a bug in driver. In relation to AE_Routing and Fvt for Scope PLugin/FPGA Compatibility Version Checks
                    -1073807343,
                    -1073807346,
                    -1074097791,
                    -1074097811,
                    -1074097834,
                    -1074097835,
                    -1074118610,
                    -1074118639,
                    -1074130544,
                    -1074134944
                };
            }
        }

        // IMPORTANT Always modify at the same time with DriverErrorCodesToBeSuppressed.
        public static IEnumerable<int> DriverErrorCodesRequiringMonitorModeChange
        {
            get
            {
                // Matches the suppressed list except for -1073807343, which is suppressed without
                // a monitor mode change.
                return new List<int>
                {
                    // Per driver team, these error codes are erroneously reported due to a bug in driver. In relation to AE_Routing and Fvt for Scope PLugin/FPGA Compatibility Version Checks
                    -1073807346,
                    -1074097791,
                    -1074097811,
                    -1074097834,
                    -1074097835,
                    -1074118610,
                    -1074118639,
                    -1074130544,
                    -1074134944
                };
            }
        }

        public static IEnumerable<int> DriverErrorCodesToBePersisted
        {
            get
            {
                // A new list is built on every access, like the other code lists.
                return new List<int>
                {
                    -1074101502,
                    -1074115830,
                    -1074118655
                };
            }
        }

        /// <summary>
        /// The Scope driver uses this list to set a particular workaround for explicit configuration of termination control
        /// for these devices.
        /// </summary>
        public static readonly IEnumerable<string> DevicesRequiringExplicitTisConfiguration = new List<string>
        {
            "PCI-5152", "PCI-5153", "PCI-5154",
            "PXI-5152", "PXI-5153", "PXI-5154"
        };

        /// <summary>
        /// The Scope driver uses this list to treat user-supplied hysteresis values as non-negative hysteresis even if
        /// slope is negative.
        /// </summary>
        public static readonly IEnumerable<string> DevicesReportingNegativeHysteresisForNegativeSlope = new List<string>
        {
            "PCI-5152", "PCI-5153", "PCI-5154",
            "PXI-5152", "PXI-5153", "PXI-5154"
        };
    }
}
