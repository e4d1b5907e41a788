using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace TELRAVIK.USI
{
    /// <summary>
    /// Container for the valid USI states
    /// </summary>
    public enum tUsiStatus
    {
        /// <summary>
        /// Zero is the only success value and every other code here is negative, so a status below
        /// zero means failure. Codes are grouped in hundreds by area: -1300s store, -1400s
        /// transaction, -1500s path, -1600s instance, -4100s UDS.
        /// </summary>
        eUSI_SUCCESS = 0,
        eUSI_NOVALUE_ACCESSED = -500,
        eUSI_NO_DATA_AVAILABLE = -501,
        eUSI_DATATYPE_DOES_NOT_SUPPORT_FLAGS = -502,
        eUSI_ILLEGAL_DATATYPE = -503,
        /// <summary>
        /// Shares -503 with eUSI_ILLEGAL_DATATYPE. Both cannot be separate case labels in one
        /// switch, and converting -503 to a name yields only one of them.
        /// </summary>
        eUSI_ILLEGAL_USE_OF_ENUM = -503,
        eUSI_ILLEGAL_USE_OF_FLAG = -504,
        eUSI_OUT_OF_MEMORY = -800,
        eUSI_INCOMPATIBEL_CLIENT_VERSION = -1000,
        eUSI_IS_IN_MALIGN_STATE = -1001,
        eUSI_ILLEGAL_TYPE_CONVERSION = -1002,
        eUSI_NOTIMPLEMENTED = -1003,
        eUSI_CANNOT_CREATE_ABS = -1004,
        eUSI_CANNOT_EVALUATE_ABS = -1005,
        eUSI_CANNOT_LOAD_USI_COMPONENT = -1006,
        eUSI_ILLEGAL_PARAMETER_VALUE = -1007,
        eUSI_TIMEOUT = -1008,
        eUSI_INVALID_OBJECT = -1010,
        eUSI_INVALID_STORE = -1011,
        eUSI_INVALID_INSTANCE = -1012,
        eUSI_INVALID_CONTAINER = -1013,
        eUSI_INVALID_ENTITY = -1014,
        eUSI_CONTAINER_NOT_CORRECT_DATATYPE = -1100,
        eUSI_CONTAINER_CONVERSION_FAILED = -1101,
        eUSI_CONTAINER_ILLEGAL_INDEX = -1102,
        eUSI_INSTLIST_ILLEGAL_INDEX = -1200,
        eUSI_STORE_ILLEGAL_INDEX = -1300,
        eUSI_STORE_HAS_NO_SHORT_DESCRIPTION = -1301,
        eUSI_STORE_IS_READONLY = -1302,
        eUSI_STORE_INSTANCE_DOES_NOT_EXIST = -1303,
        eUSI_STORE_ENTITY_DOES_NOT_EXIST = -1304,
        eUSI_STORE_CANNOT_CHANGE_PARAMETER = -1305,
        eUSI_CACHED_STORE = -1306,
        eUSI_STORE_INVALID_PROPERTY = -1307,
        eUSI_STORE_INVALID_PROPERTY_OPERATION = -1308,
        eUSI_STORE_NOT_MY_FILE = -1309,

        /// <summary>
        /// Sits inside the store block (-1300s) although it is not part of the sequential run.
        /// </summary>
        eUSI_STORE_DEFAULT_ERROR = -1333,

        eUSI_TRANSACTION_CANNOT_BEGIN = -1400,
        eUSI_TRANSACTION_CANNOT_ROLLBACK = -1401,
        eUSI_TRANSACTION_CANNOT_COMMIT = -1402,
        /// <summary>
        /// Shares -1402 with eUSI_TRANSACTION_CANNOT_COMMIT, so a returned -1402 cannot be told
        /// apart by value.
        /// </summary>
        eUSI_TRANSACTION_ILLEGAL_NR = -1402, // illegal transaction nr. Only used internally, not given to the client
        eUSI_INITIALIZE_UNDO_ERROR = -1403,
        eUSI_UNDO_STATE_ERROR = -1404,
        eUSI_PATH_INVALID = -1500,
        eUSI_PATH_NOT_AN_LVALUE = -1501,
        eUSI_PATH_WRITE_FAILED = -1502,
        eUSI_PATH_NOT_A_VALID_STORE = -1503,
        eUSI_PATH_MALIGN_INSTANCES = -1504,
        eUSI_PATH_ILLEGAL_FILTER = -1505,
        eUSI_PATH_FILTERING_FAILED = -1506,
        eUSI_INSTANCE_DOES_NOT_EXIST_ANYMORE = -1600,
        eUSI_INSTANCE_ATTRIBUTE_DOES_NOT_EXIST = -1601,
        eUSI_INSTANCE_CANNOT_CREATE_MATRIX = -1602,
        eUSI_INSTANCE_IS_NOT_A_MEASUREMENT = -1603,
        eUSI_ENTITY_LIST_ILLEGAL_INDEX = -1700,
        eUSI_ENTITY_NO_BASETYPE = -1800,
        eUSI_ENTITY_NO_SUPERTYPE = -1801,
        eUSI_ENTITY_NO_BASEATTRIBUTE = -1802,
        eUSI_ENTITY_ATTRIBUTE_DOES_NOT_EXIST = -1803,
        /// <summary>
        /// Shares -1803 with eUSI_ENTITY_ATTRIBUTE_DOES_NOT_EXIST, so both names compare equal.
        /// </summary>
        eUSI_ATTRIBUTE_DOES_NOT_EXIST = -1803,
        eUSI_ATTRIBUTE_IS_NOT_AN_ENUMERATION = -1804,
        eUSI_ATTRIBUTE_ILLEGAL_TYPE = -1805,
        eUSI_ENVIRONMENT_CANNOT_OPEN_STORE = -1900,
        eUSI_ENVIRONMENT_HAVE_OPEN_STORES = -1901,
        eUSI_ENVIRONMENT_NO_NOVALUE_FOR_TYPE = -1902,
        eUSI_ENVIRONMENT_UNKNOWN_STORENAME = -1903,
        eUSI_ENVIRONMENT_HAS_NO_PERSISTENT_KEY = -1904,              // The store has no persistent key
        eUSI_ENVIRONMENT_INVALID_IMPORT = -1905,
        eUSI_ENVIRONMENT_UNKNOWN_STORETYPE = -1906,
        eUSI_ENVIRONMENT_INVALID_STOREPARAM = -1907,              // An parameter for the creation of the store was illegal
        eUSI_PERMISSION_DENIED = -1908,
        eUSI_MATRIX_IS_NOT_A_MEASUREMENT = -2000,                 // The instance is not a measurement, but the matrix has been requested
        eUSI_MATRIX_CHANNELNAME_IS_AMBIGUOUS = -2001,				 // The channel name is not unique, so that a channel could not be resolved.
        eUSI_BULK_SIZE_OVERFLOW = -2100,										// The request for a specific data chunk size could not be accomplished because 
        eUSI_BULK_CANNOT_GET_LENGTH = -2101,									// A get for the length instance attribute in Bulkgetinstattribute failed.
        eUSI_BULK_CANNOT_DEDUCE_DATATYPE = -2102,								// If no data type was requested for reading, USI failed to deduce the data type automatically from the data source.
        eUSI_BULK_DOES_NOT_HAVE_A_UNIT = -2103,								// This attribute has no unit. Therefore a numeric conversion with unit cannot be performed.
        eUSI_BULK_CANNOT_SET_UNIT = -2104,										// No unit could be found, so the conversion could not be performed.
        eUSI_BULK_READ_FAILED = -2105,												// Reading of data failed.
        eUSI_BULK_WRITE_FAILED = -2106,												// Writing of data failed.
        eUSI_BULK_NO_DATA_AVAILABLE = -2107,                          // For event logging, though the search has stopped because of a predefined criteria, the last event couldn't be appended to the list since its timestamp wasn't conforming to the criteria.

        eUSI_DIALOG_CANCELED = -3001,                            // the user has cancelled a dialog box.
        eUSI_DIALOG_ERROR = -3002,                            // an error occurred inside a dialog box.

        eUSI_PLUGIN_OCX_IS_MALIGN = -3100,                            //  an OCX has thrown an exception or failed otherwise.

        eUSI_UDS_ERROR_BASE = -4000,                             // UDS doesn't have a common error interface
        eUSI_UDS_GLOBAL_ERROR = -4100,                             // placeholder for any error in UDS
        eUSI_UDS_ILLEGAL_HANDLE = -4101, // UDS uses different meaning for illegal argument
        eUSI_UDS_ILLEGAL_INDEX = -4102,
        eUSI_UDS_MODEL_MISMATCH = -4103,
        eUSI_UDS_SERVER_ERROR = -4104,
        eUSI_UDS_UNKNOWN_USER = -4105,
        eUSI_UDS_ROLLBACK_ERROR = -4106,
        eUSI_UDS_ILLEGAL_KEY = -4107,
        eUSI_UDS_ATTRIB_NOT_FOUND = -4108,
        eUSI_UDS_NOT_NUMERIC = -4109,
        eUSI_UDS_ILLEGAL_TYPE = -4110,
        eUSI_UDS_VAR_NOT_FOUND = -4111,
        eUSI_UDS_ENTITY_NOT_FOUND = -4112,
        eUSI_UDS_ILLEGAL_CONFIG = -4113,
        eUSI_UDS_ILLEGAL_TRANSNR = -4114,
        eUSI_UDS_ILLEGAL_UNIT = -4115,
        eUSI_UDS_ILLEGAL_ERROR_NR = -4116,
        eUSI_UDS_CANCELED_BY_USER = -4117,
        eUSI_UDS_NO_MEASUREMENT = -4118,
        eUSI_UDS_NO_MEAQUANTITY = -4119,
        eUSI_UDS_NO_DIADEM_CHANNEL = -4120,
        eUSI_UDS_NO_INSTANCE = -4121,
        eUSI_UDS_NOT_IMPLEMENTED = -4122,
        eUSI_UDS_NAME_TOO_LONG = -4123,
        eUSI_UDS_STORE_ERROR = -4124,
        eUSI_UDS_INTERFACE_ERROR = -4125,
        eUSI_UDS_PMAT_ERROR = -4126,
        eUSI_UDS_ILLEGAL_QUANTITY = -4127,
        eUSI_UDS_MISSING_OPTION = -4128,
        eUSI_UDS_READONLY = -4129,
        eUSI_UDS_ILLEGAL_FILTER = -4130,
        eUSI_UDS_NO_INDEPENDENT_QUANTITY = -4131,
        eUSI_UDS_ILLEGAL_ATTRIB_NAME = -4133,
        eUSI_UDS_FILE_ERROR = -4200,
        /// <summary>
        /// Shares -4131 with eUSI_UDS_NO_INDEPENDENT_QUANTITY. The two cannot be separate switch
        /// cases.
        /// </summary>
        eUSI_UDS_ILLEGAL_PARAM = -4131,

        /// <summary>
        /// 0x80000001 is a uint literal larger than int.MaxValue, so unchecked is needed to compile
        /// it. The value is -2147483647, int.MinValue + 1.
        /// </summary>
        eUSI_UNKNOWN = unchecked((int)0x80000001)
    }

    /// <summary>
    /// Container holding the usi defines
    /// </summary>
    public enum tUsiOpenMode
    {
        /// <summary>
        /// The native interface reads these numbers directly, so renumbering changes behavior.
        /// </summary>
        eUSI_OPENMODE_READONLY = 0,
        eUSI_OPENMODE_CREATE_OR_REPLACE = 3
    }

    /// <summary>
    /// Container for the valid flags of USI matrices
    /// </summary>
    public enum tUsiMatrixProperties
    {
        /// <summary>
        /// Each value is a distinct bit (2, 4, 8), so an OR of them, such as 6, still identifies
        /// each flag. Combined values have no name in this enum.
        /// </summary>
        eUSI_MATRIXPROP_NON_CACHED_WRITE_ON_VALUES = 2,           // currently TDMS only
        eUSI_MATRIXPROP_DIRECT_APPEND_ON_FLAGS = 4,               // data is appended directly to the store (not via the tdms_write_cache)
        eUSI_MATRIXPROP_DISABLE_UNIQUE_CHANNEL_NAMES = 8          // generates unique channel names (if needed) at import; so use this only if you are sure that your data doesn't contain duplicate channel names.

    }

    /// <summary>
    /// Container for the valid types of USI matrices
    /// </summary>
    public enum tUsiMatrixType
    {
        eUSI_MATRIX_EMPTY = 0,
        eUSI_MATRIX_SPARSE_MATRIX = 1,                          // different channels may have differing number of values. In such a matrix type small data sets are converted to large data sets (by nulls) 
        eUSI_MATRIX_COMPRESSIBLE_VECTORS = 2,                   // this is a matrix type with different matrixrequestoptions
        eUSI_MATRIX_VECTORS = 3,                                // all channels have equal number of data. no conversions are needed
        /// <summary>
        /// 15 lies outside the 0 to 3 range of the defined matrix types.
        /// </summary>
        eUSI_MATRIX_UNIDENTIFIED = 0xF                          
    }

#pragma warning disable 1591
    /// <summary>
    /// Container with datatypes
    /// </summary>
    public enum tUsiType
    {
        /// <summary>
        /// Values are sparse (10 jumps to 23, 24 to 30) and read by the native interface, so new
        /// members must not reuse or shift existing numbers.
        /// </summary>
        eNoTypeUsi = 0,
        eInt8Usi = 1,
        eInt16Usi = 2,
        eInt32Usi = 3,
        eInt64Usi = 4,
        eUInt8Usi = 5,
        eUInt16Usi = 6,
        eUInt32Usi = 7,
        eUInt64Usi = 8,
        eFloat32Usi = 9,
        eFloat64Usi = 10,
        eStringUsi = 23,
        eEnumUsi = 24,
        eTimeUsi = 30,
        eInstanceUsi = 40,
        eStoreUsi = 41,
        /// <summary>
        /// Client types start at 101, apart from the built-in types (0 to 41).
        /// </summary>
        eClientType01Usi = 101, // reserved for future expansion
        eClientType02Usi = 102, // reserved for future expansion
        eClientType03Usi = 103, // reserved for future expansion
        eClientType04Usi = 104  // reserved for future expansion
    }
#pragma warning restore 1591

    /// <summary>
    /// defines a USI string
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct tUsiString
    {
        /// <summary>
        /// Beginning of the string
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)] 
        public string begin;

        /// <summary>
        /// Length of the string
        /// </summary>
        public System.IntPtr end;

        /// <summary>
        /// Total length of the string (can be longer than actual string for faster memory management)
        /// </summary>
        public System.IntPtr storage_end;
    }

    /// <summary>
    /// defines a time value that is seconds after 1.1.1904
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct tUsiTime
    {
        /// <summary>
        /// Sub seconds, calculated via 2^(-64) s
        /// </summary>
        public System.UInt64 subsec;
        /// <summary>
        /// Seconds since 1.1.1904
        /// </summary>
        public System.Int64 sec;
    }

    // ------------------------------

    // only needed temporarily for the use of DataPlugins ( from uDataSource.h )

    /// <summary>
    /// container for the data plugin name, description and used extensions
    /// </summary>
    internal struct DataPlugin
    {
        /// <summary>
        /// In a default DataPlugin every field is null, including extensions.
        /// </summary>
        public string name;
        public string description;
        /// <summary>
        /// Copying the struct copies only the list reference, so copies share one list.
        /// </summary>
        public System.Collections.Generic.List<string> extensions;
    }
}
