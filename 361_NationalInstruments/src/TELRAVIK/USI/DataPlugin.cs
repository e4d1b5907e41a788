using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace TELRAVIK.USI
{
    /// <summary>
    /// Not public. It describes one data plugin, and one plugin may register several file
    /// extensions.
    /// </summary>
    struct DataPlugin
    {
        public String name;
        public String description;
        public List<string> extensions;
    }
		/// <summary>
		/// Values are distinct powers of two, so they can be combined as flags.
		/// </summary>
		public enum tUsiMatrixProperties {
			eUSI_MATRIXPROP_NON_CACHED_WRITE_ON_VALUES = 2,
			eUSI_MATRIXPROP_DIRECT_APPEND_ON_FLAGS = 4,
			eUSI_MATRIXPROP_DISABLE_UNIQUE_CHANNEL_NAMES = 8,
		}

		/// <summary>
		/// The value 15 is far from the 0 to 3 range, so it cannot be taken for a real matrix
		/// layout.
		/// </summary>
		public enum tUsiMatrixType {
			eUSI_MATRIX_EMPTY = 0,
			eUSI_MATRIX_SPARSE_MATRIX = 1,	// different blocks can exist (including VECTORS)
			eUSI_MATRIX_COMPRESSIBLE_VECTORS = 2,	// like VECTORS, but compressed
			eUSI_MATRIX_VECTORS = 3,	// all blocks are vectors of same type, length, siu
			eUSI_MATRIX_UNIDENTIFIED = 15,	// used internally
		}

		/// <summary>
		/// These values cross the native boundary. Renumbering them changes what the native side
		/// receives.
		/// </summary>
		public enum tUsiOpenMode {
			eUSI_OPENMODE_READONLY = 0,
			eUSI_OPENMODE_CREATE_OR_REPLACE = 3,	// create or overwrite existing store
		}

		/// <summary>
		/// 0 is success and every failure is negative. Codes are grouped by subsystem in blocks of
		/// 100, such as -1300 for store and -1500 for path.
		/// </summary>
		public enum tUsiStatus {
			eUSI_SUCCESS = 0,
			eUSI_NOVALUE_ACCESSED = -500,
			eUSI_NO_DATA_AVAILABLE = -501,
			eUSI_DATATYPE_DOES_NOT_SUPPORT_FLAGS = -502,
			eUSI_ILLEGAL_DATATYPE = -503,
			/// <summary>
			/// Shares -503 with eUSI_ILLEGAL_DATATYPE. Enum.ToString on that value may return
			/// either name, so compare values, not names.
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

			// exceptions for store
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

			eUSI_STORE_DEFAULT_ERROR = -1333,

			// exceptions for transaction
			eUSI_TRANSACTION_CANNOT_BEGIN = -1400,
			eUSI_TRANSACTION_CANNOT_ROLLBACK = -1401,
			/// <summary>
			/// Shares -1402 with the alias below. Both names compare equal.
			/// </summary>
			eUSI_TRANSACTION_CANNOT_COMMIT = -1402,
			eUSI_TRANSACTION_ILLEGAL_NR = -1402, // backward compatibility

			eUSI_INITIALIZE_UNDO_ERROR = -1403,
			eUSI_UNDO_STATE_ERROR = -1404,

			// exceptions for path
			eUSI_PATH_INVALID = -1500,
			eUSI_PATH_NOT_AN_LVALUE = -1501,
			eUSI_PATH_WRITE_FAILED = -1502,
			eUSI_PATH_NOT_A_VALID_STORE = -1503,
			eUSI_PATH_MALIGN_INSTANCES = -1504,
			eUSI_PATH_ILLEGAL_FILTER = -1505,
			eUSI_PATH_FILTERING_FAILED = -1506,

			// exceptions for instance
			eUSI_INSTANCE_DOES_NOT_EXIST_ANYMORE = -1600,
			eUSI_INSTANCE_ATTRIBUTE_DOES_NOT_EXIST = -1601,
			eUSI_INSTANCE_CANNOT_CREATE_MATRIX = -1602,
			eUSI_INSTANCE_IS_NOT_A_MEASUREMENT = -1603,

			// exceptions for entity
			eUSI_ENTITY_LIST_ILLEGAL_INDEX = -1700,

			eUSI_ENTITY_NO_BASETYPE = -1800,			// entity is already on top of hierarchy
			eUSI_ENTITY_NO_SUPERTYPE = -1801,			// entity is already on bottom of hierarchy
			eUSI_ENTITY_NO_BASEATTRIBUTE = -1802,	// causes conflict between types!
			eUSI_ENTITY_ATTRIBUTE_DOES_NOT_EXIST = -1803,
			/// <summary>
			/// Same value as eUSI_ENTITY_ATTRIBUTE_DOES_NOT_EXIST. Either name matches a returned
			/// -1803.
			/// </summary>
			eUSI_ATTRIBUTE_DOES_NOT_EXIST = -1803,
			eUSI_ATTRIBUTE_IS_NOT_AN_ENUMERATION = -1804,
			eUSI_ATTRIBUTE_ILLEGAL_TYPE = -1805,

			// exceptions for environment
			eUSI_ENVIRONMENT_CANNOT_OPEN_STORE = -1900,
			eUSI_ENVIRONMENT_HAVE_OPEN_STORES = -1901,
			eUSI_ENVIRONMENT_NO_NOVALUE_FOR_TYPE = -1902,
			eUSI_ENVIRONMENT_UNKNOWN_STORENAME = -1903,
			eUSI_ENVIRONMENT_HAS_NO_PERSISTENT_KEY = -1904,
			eUSI_ENVIRONMENT_INVALID_IMPORT = -1905,
			eUSI_ENVIRONMENT_UNKNOWN_STORETYPE = -1906,
			eUSI_ENVIRONMENT_INVALID_STOREPARAM = -1907,
			eUSI_PERMISSION_DENIED = -1908,

			// exceptions for matrix:
			eUSI_MATRIX_IS_NOT_A_MEASUREMENT = -2000,
			eUSI_MATRIX_CHANNELNAME_IS_AMBIGUOUS = -2001,

			// exceptions for bulkreader
			eUSI_BULK_SIZE_OVERFLOW = -2100,
			eUSI_BULK_CANNOT_GET_LENGTH = -2101,
			eUSI_BULK_CANNOT_DEDUCE_DATATYPE = -2102,
			eUSI_BULK_DOES_NOT_HAVE_A_UNIT = -2103,
			eUSI_BULK_CANNOT_SET_UNIT = -2104,
			eUSI_BULK_READ_FAILED = -2105,
			eUSI_BULK_WRITE_FAILED = -2106,
			eUSI_BULK_NO_DATA_AVAILABLE = -2107,

			// Exceptions for ogl extensions
			eUSI_DIALOG_CANCELED = -3001,
			eUSI_DIALOG_ERROR = -3002,

			// Exceptions for the plugin design of a configuration panel
			eUSI_PLUGIN_OCX_IS_MALIGN = -3100,

			// UDS layer error
			eUSI_UDS_ERROR_BASE = -4000,
			/// <summary>
			/// UDS layer codes all lie at -4000 and below.
			/// </summary>
			eUSI_UDS_GLOBAL_ERROR = -4100,
			eUSI_UDS_ILLEGAL_HANDLE = -4101,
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
			eUSI_UDS_ILLEGAL_PARAM = -4131,

			/// <summary>
			/// Equals int.MinValue + 1, which is -2147483648 + 1. Every other status code is larger
			/// than it.
			/// </summary>
			eUSI_UNKNOWN = -2147483647
		}

		// definition of tString as USI string type
		// The structure elements are only  for internal use!
		[StructLayout(LayoutKind.Sequential)]
		public struct tUsiString
		{
			/// <summary>
			/// Marshalled as a pointer to a UTF-16 string. Sequential layout keeps the three
			/// pointer-sized fields in native order.
			/// </summary>
			[MarshalAs(UnmanagedType.LPWStr)] public string begin;
			public IntPtr end;
			public IntPtr storage_end;
		}

		// definition of time as USI time type

		[StructLayout(LayoutKind.Sequential)]
		public struct tUsiTime
		{
			/// <summary>
			/// Field order and the 64-bit widths must match the native time layout. subsec is
			/// unsigned and sec is signed.
			/// </summary>
			public ulong subsec;	// sub second time  in fractions of seconds (64 bits), i.e. number of atto-secs
			public long sec;			// seconds since 1970 (64 bits)
		}

		/// <summary>
		/// Backed by int for interop. The numbering has gaps, such as 10 to 23 and 30 to 40, and
		/// existing values must not shift.
		/// </summary>
		public enum tUsiType  : int {
			// all types without physical_unit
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

			// client defined types (user defined types)
			eClientType01Usi = 101,
			eClientType02Usi = 102,
			eClientType03Usi = 103,
			eClientType04Usi = 104
		}
}
