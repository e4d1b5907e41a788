/*
 * Holds fixed NI-FGEN driver metadata plus demo-mode and error-code tables. DriverFactory reads
 * DeviceNameForDemoModeProductId, passing Item1 as the default product ID to its demo-mode
 * preference lookup and using Item2 as the device name.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.DrateMex.Internal
{
    internal sealed class Constants
    {
        #region Immutable Fields

        public const string MinimumDriverVersion = "18.1";
        public const double RequiredFormatVersion = 1.0;
        public const string RequiredDriverType = "NI-FGEN";
        public const string PackageManagerName = "ni-fgen-runtime-core";
        public const string NativeFgenDriverDll = "dratemex_64.dll";
        #endregion

        #region Properties

        /// <summary>
        /// Gets the productId and deviceName corresponding to demo module.
        /// </summary>
        public static Tuple<UInt64, string> DeviceNameForDemoModeProductId
        {
            // Item2 is the localized Simulated resource string with FGEN appended, and a new tuple
            // is built on each read.
            get
            {
                // Default values are taken from the Instrument Studio Database
                return Tuple.Create<UInt64, string>(30936, string.Format("{0}FGEN", InstrumentFramework.Resources.Strings.Simulated));
            }
        }

        /// <summary>
        /// Driver error codes to be suppressed.
        /// </summary>
        public static IEnumerable<int> DriverErrorCodesToBeSuppressed
        {
            get
            {
                // A new list is built on every read, so a caller that changes it does not alter
                // what later reads return.
                return new List<int>
                {
                    -1073807346,
                    -1074097791,
                    -1074097811,
                    -1074097834,
                    -1074097835,
                    -1074118610,
                    -1074118639,
                    -1074130544,
                    -1074134944,
                    -1074107078,
                    -1074118628
                };
            }
        }

        /// <summary>
        /// Driver error codes to be overridden.
        /// </summary>
        public static IDictionary<int, string> DriverErrorCodesToBeOverridden
        {
            get
            {
                // Maps one driver error code to replacement text from the MXSStorageError
                // resource, and the dictionary is rebuilt on every read.
                return new Dictionary<int, string>
                   {
                       { -201232, Strings.MXSStorageError }
                   };
            }
        }

        #endregion
    }
}
