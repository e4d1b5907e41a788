using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal
{
    /// <summary>
    /// The sole purpose of this class is to segregate all the constants and make it accessible across the DC Power plugin.
    /// </summary>
    internal sealed class Constants
    {
        /// <summary>
        /// Expert name used for every product not listed in DcPowerPidsUsing416xExpert.
        /// </summary>
        public const string DCPowerExpertName = "zalvarenscx";
        public const string DCPowerExpertNameForAtom = "zalvaren416x";

        /// <summary>
        /// Parsed with System.Version, so it must keep the "major.minor" form.
        /// </summary>
        public const string MinimumDriverVersion = "18.1";

        /// <summary>
        /// Format version and driver type that a device's static capabilities are expected to
        /// report.
        /// </summary>
        public const double RequiredFormatVersion = 1.0;
        public const string RequiredDriverType = "NI-DCPower";

        /// <summary>
        /// Package name of the driver runtime.
        /// </summary>
        public const string PackageManagerName = "ni-dcpower-runtime-core";

        /// <summary>
        /// Separator placed between keys when a nested JSON property path is written as one string.
        /// </summary>
        public const string JsonKeyPropertyDelimiter = ".";
        /// <summary>
        /// Number of entries expected in a JSON array.
        /// </summary>
        public const uint JsonArrayCount = 2;
        public const int IndexZero = 0;
        public const int IndexOne = 1;

        // MI Tie book-keeping
        public const uint ResourceBitMapsMaxArraySize = 64; // Maximum number of resources that can be represented using 64 bits
        /// <summary>
        /// Used to join or split multiple channel names held in a single string.
        /// </summary>
        public const char ChannelSeparator = ',';

        /// <summary>
        /// Indicates, the maximum value of Aperture Time a.k.a Measurement Time that the device 4132(with 29700 as product number) can support.
        /// This value is present here because VPS lib does not have a common API that could be used in calculation of Timeout to be passed to DC Power functions.
        /// DC Power exposes DCPowerAttributes.MaximumApertureTimeInSeconds API but that would mean, in this case, constraint the aperture time within Read function which makes it specific for 4132.
        /// However, the timeout calculation involves DC Power driver attributes required for the timeout calculation. The whole point of the strategy pattern is to decouple the read operation and
        /// the timeout calculation. If we have to constraint the aperture time within the timeout calculation method itself then the whole purpose of strategy pattern gets defeated.
        /// </summary>
        public const double MaximumApertureTimeFor4132 = 0.133; 

        /// <summary>
        /// Assigning 29700 as some  DC Power channels have used this product ID in past.
        /// </summary>
        public const ulong ProductNumber4132 = 29700;

        /// <summary>
        /// DC Power driver DLL name
        /// </summary>
        public const string NativeDcPowerDriverDll = "zalvaren_64.dll";

        /// <summary>
        /// This constant is used in VpsSequencingMeasurement to enqueue data context with initialization failure event.
        /// The following  x number of data contexts will have the scalar output data bearing  this error code.
        /// </summary>
        public const int ErrorCodeForExportFailureExceptionWhileSequencing = -1074118509;

        /// <summary>
        /// Starting value for change counters before any change has been recorded.
        /// </summary>
        public const ulong DefaultChangeCounterValue = 0;

        /// <summary>
        /// Magic number which announces farmed out acquisition is obsolete in 1 sec
        /// </summary>
        public const int WaitTimeToAnnounceObsoleteDataInMillisecond = 1000; 

        /// <summary>
        /// One tick of a PrecisionDateTime fractional second is 2^-64 s, so a fractional field of
        /// 2^63 ticks equals 0.5 s.
        /// </summary>
        public readonly static double PrecisionTimeSpanFractionalSecondsTick = Math.Pow(2, -64);

        /// <summary>
        /// Products in this list get the 416x expert name instead of the default expert in
        /// DeviceCapabilities; each read builds a new list, so callers cannot change the shared
        /// set.
        /// </summary>
        public static IList<ulong> DcPowerPidsUsing416xExpert => new List<ulong>
            {
                30975, // DC Power Current Booster Driver
                30831  // DC Power HiPwr Driver
            };

        /// <summary>
        /// This list contains the error codes, for which the plugin should not pass the error message on to the host.
        /// There is a set of driver error codes which are requested, checked and replaced by plugin user for a user error message.
        /// If the driver error code occurred in driver but we leave this driver error code unattended by plugin, a general definition of this error code will be passed to the host via plugin
        /// When Germino displays this error, it will have to query the driver for error message and populate the user error message and it is redundant
        /// </summary>
        /// <value>
        /// The driver error codes to be suppressed.
        /// </value>
        public static IList<int> DriverErrorCodesToBeSuppressed => new List<int>
            {
                -1074097835, //ZALVAREN_ERROR_VALUE_OUT_OF_RANGE
                -1074097811, //ZALVAREN_ERROR_QUERY_UNCOMMITTED_CHANGE
                -1074130544, //ZALVAREN_ERROR_READBACK_INTERVAL_MORE_THAN_COMPLIANCE_INTERVAL_INVALID_VALUE
                -1073807346, //ZALVAREN_ERROR_DRIVER_NOT_INSTALLED
                -1074118653, //ZALVAREN_ERROR_COMPLIANCE_LEVEL_RANGE_INVALID_VALUE
                -1074118606, //ZALVAREN_ERROR_CANNOT_SET_COMPLIANCE_RANGE_WHILE_MEASURING_CURRENT
                -1074097834,//ZALVAREN_ERROR_EMPTY_STRING_AS_ARRAY_ELEMENT_ILLEGAL_VALUE
                -1074097852,//ZALVAREN_ERROR_NULL_POINTER
                -1074134944//ZALVAREN_ERROR_LIST_ALREADY_EXISTS
            };

        /// <summary>
        /// These error codes require Monitor mode as the Output function to be changed to Voltage
        /// </summary>
        /// <value>
        /// The driver error codes requiring monitor mode change.
        /// </value>
        public static IList<int> DriverErrorCodesRequiringMonitorModeChange => new List<int>
            {
                -1074097835, //ZALVAREN_ERROR_VALUE_OUT_OF_RANGE
                -1074097811, //ZALVAREN_ERROR_QUERY_UNCOMMITTED_CHANGE
                -1074130544, //ZALVAREN_ERROR_READBACK_INTERVAL_MORE_THAN_COMPLIANCE_INTERVAL_INVALID_VALUE
                -1073807346, //ZALVAREN_ERROR_DRIVER_NOT_INSTALLED
                -1074118652, //ZALVAREN_ERROR_CURRENT_LIMIT_RANGE_INVALID_VALUE
                -1074118653, //ZALVAREN_ERROR_COMPLIANCE_LEVEL_RANGE_INVALID_VALUE
                -1074118606, //ZALVAREN_ERROR_CANNOT_SET_COMPLIANCE_RANGE_WHILE_MEASURING_CURRENT
                -1074097834,//ZALVAREN_ERROR_EMPTY_STRING_AS_ARRAY_ELEMENT_ILLEGAL_VALUE
                -1074097852,//ZALVAREN_ERROR_NULL_POINTER
                -1074134944//ZALVAREN_ERROR_LIST_ALREADY_EXISTS
            };

        /// <summary>
        /// List of driver error codes with modified error messages
        /// </summary>
        public static IDictionary<int, string> DriverErrorCodesToBeOverridden => new Dictionary<int, string>()
            {
                { -201232, Strings.MXSStorageError},
                { -1074097833, Strings.ThriftTimeOutError},
                { -1074118574, Strings.SenseLeadReversalError}
            };
        
        /// <summary>
        /// Pairs a product identifier with a display name built from the localized simulated prefix
        /// plus "SMU".
        /// </summary>
        public static Tuple<ulong, string> DeviceNameForDemoModeProductId => Tuple.Create<ulong, string>(1973798084, $"{NationalInstruments.InstrumentFramework.Resources.Strings.Simulated}SMU");
    }
}
