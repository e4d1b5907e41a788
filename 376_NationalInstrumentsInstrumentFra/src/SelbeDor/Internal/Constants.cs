/*
 * Holds the fixed values the SelbeDor plug-in shares: driver attribute IDs by property path,
 * expert names, range and unit-prefix strings, driver and package requirements, defaults,
 * product-ID lists, and driver error codes to suppress or reword. Each list property with a getter
 * body builds a new collection on every get, so a caller that changes one does not affect later
 * callers. DeviceCapabilities reads the 408x product list, NoProductNumber, MinimumDriverVersion
 * and the default digits. DriverExceptionTranslator reads the override table.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.Resources;

namespace NationalInstruments.InstrumentFramework.SelbeDor.Internal
{
    internal sealed class Constants
    {
        /// <summary>
        /// Built once and exposed read-only. Keys are dotted property paths joined by
        /// PropertyDelimiter, and looking up an unlisted path through the indexer throws
        /// KeyNotFoundException.
        /// </summary>
        public static IReadOnlyDictionary<string, int> AttributeIDForAttribute { get; } = new Dictionary<string, int>
        {
            { "Dmm.Channel.AutoZero", 1250332 },
            { "Dmm.Channel.ADCCalibration", 1150022 },
            { "Dmm.Channel.NumberOfAverages", 1150032 },
            { "Dmm.Channel.NumberOfLcMeasurementsToAverage", 1150055 },
            { "Dmm.Channel.DcNoiseRejection", 1150026 },
            { "Dmm.Channel.ApertureTimeUnit", 1250322 },
            { "Dmm.Channel.ApertureTime", 1250321 },
            { "Dmm.Channel.OffsetCompensatedOhms", 1150023 }
        };

        /// <summary>
        /// DeviceCapabilities picks selbedor408x for product IDs in DmmPidsUsing408xExpert and
        /// nidmmscx for all others.
        /// </summary>
        public const string DmmExpertNameDAQmxDevices = "nidmmscx";
        public const string DmmExpertNameAtomicDevices = "selbedor408x";
        public const string AutoRange = "Auto";
        public const string AutoRangeOnce = "Auto Once";
        public const string PropertyDelimiter = ".";
        public const uint ListCount = 2;
        public const int IndexZero = 0;
        public const string ChannelNumber = "0";
        public const int IndexOne = 1;
        public const string Function2WireResistance = "TwoWireResistance";
        public const string Function4WireResistance = "FourWireResistance";
        /// <summary>
        /// DeviceCapabilities parses this with System.Version, so it must stay in a form such as
        /// major.minor.
        /// </summary>
        public const string MinimumDriverVersion = "18.1";
        public const double RequiredFormatVersion = 1.0;
        public const string RequiredDriverType = "SELBEDOR";
        public const string PackageManagerName = "selbedor-runtime-core";
        /// <summary>
        /// 10000 milliseconds, that is, a ten-second fetch timeout.
        /// </summary>
        public const double TimeOutValueForFetchInMilliSeconds = 10000;
        /// <summary>
        /// Product ID 0 means no product; DeviceCapabilities rejects it with ArgumentException.
        /// </summary>
        public const uint NoProductNumber = 0;

        /// <summary>
        /// SI prefix letters. Micro uses the ASCII letter u rather than the Greek letter, and milli
        /// and mega differ only in case.
        /// </summary>
        public const string PicoPrefix = "p";
        public const string NanoPrefix = "n";
        public const string MicroPrefix = "u";
        public const string MilliPrefix = "m";
        public const string KiloPrefix = "k";
        public const string MegaPrefix = "M";
        public const string GigaPrefix = "G";

        /// <summary>
        /// DeviceCapabilities returns this as the only digits-of-resolution choice during auto
        /// range.
        /// </summary>
        public const double DefaultDigitsOfResolution = 5.5;
        public const int DefaultNumberOfAverages = 1;

        public const int DefaultNumberOfLcMeasurementsToAverage = 1;

        public const string NativeDmmDriverDll = "selbedor_64.dll";

        public static IList<ulong> DmmPidsUsing408xExpert
        {
            get
            {
                // A fresh list on every call. These IDs decide the expert name in
                // DeviceCapabilities, and 30424 is also the demo-mode product ID below.
                return new List<ulong>()
                {
                    30290,
                    30424,
                    30425
                };
            }
        }

        public static IList<ulong> ListOfDMM406xModelNumbers
        {
            get
            {
                // 406x models
                return new List<ulong>()
                {
                    29527,  // 4060
                    9376,   // 4064
                    29348,  // 4065
                    29492   // 4070
                };
            }
        }

        public static IEnumerable<int> DriverErrorCodesToBeSuppressedAndRequiresMonitorModeChange
        {
            get
            {
                // One list backs both DriverErrorCodesToBeSuppressed and
                // DriverErrorCodesRequiringMonitorModeChange, so every suppressed code also
                // requests a monitor-mode change and vice versa.
                return new List<int>()
                {
                    -1074097834,    // Corresponds to IVID_ERROR_INVALID_SESSION_HANDLE
                    -1074097835,    // Corresponds to SELBEDOR_ERROR_UNABLE_TO_ALLOCATE
                    -1074130544,    // Corresponds to IVID_ERROR_SIMULATION_NOT_SUPPORTED

                    // Invalid Value, Select Enabled Measurements property may not have been set
                    // caused when we call driver APIs when the session opens in single/dual mode for PXI-4128
                    // however, it can occur if value is actually legitimate too.
                    -1074097811,
                    -1073807346,    // Corresponds to VI_ERROR_RSRC_LOCKED
                    -1074118639,    // NITCIPCT_ERROR_BADRESOURCE
                    -1074097791,    // SELBEDOR_ERROR_EXTMEM_NOT_SUPPORTED
                    -1074097852,    // SELBEDOR_ERROR_NOT_A_DMM
                    -1074134944,
                    -1074118650,
                    -1074118656,
                    -1074118636,    // RPC Session timeout
                };
            }
        }

        public static IEnumerable<int> DriverErrorCodesToBeSuppressed
        {
            get { return DriverErrorCodesToBeSuppressedAndRequiresMonitorModeChange; }
        }

        public static IEnumerable<int> DriverErrorCodesRequiringMonitorModeChange
        {
            get { return DriverErrorCodesToBeSuppressedAndRequiresMonitorModeChange; }
        }

        public static IDictionary<int, string> DriverErrorCodesToBeOverridden
        {
            get
            {
                // DriverExceptionTranslator looks codes up here and builds its ErrorInformation
                // from the mapped localized string instead of the driver's message.
                return new Dictionary<int, string>()
                {
                    { -201232, Strings.MXSStorageError }, // Corresponds to SELBEDOR_ERROR_MXS_STORAGE_VALUE_NOT_SET_INVALID
                    { -1074097833, Strings.ThriftTimeOutError }
                };
            }
        }

        public static IList<string> MeasurementsNotSupportedInStandaloneMode
        {
            get
            {
                return new List<string>()
                {
                    // Denote the string mapped to enums
                    "Temperature",
                    "Waveform Current",
                    "Waveform Voltage"
                };
            }
        }

        public static Tuple<ulong, string> DeviceNameForDemoModeProductId
        {
            get
            {
                // Pairs product ID 30424 with a name formed by appending DMM to the localized
                // Simulated string.
                return Tuple.Create(30424UL, string.Format("{0}DMM", Resources.Strings.Simulated));
            }
        }
    }
}
