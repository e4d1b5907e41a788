/*
 * Maps C type names reported by the debugger to data types through a fixed lookup table. Matching
 * is exact and case-sensitive, so spellings such as "signed int" or "unsigned  int" with two
 * spaces are not found.
 */
using System.Collections.Generic;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.CCode.Debugging
{
    static class DebuggerTypes
    {
        /// <summary>
        /// Both long and int map to 32-bit types, and unsigned long maps to UInt32, so only long
        /// long and unsigned long long give 64-bit integers. "char *" is the one pointer name
        /// treated as a string.
        /// </summary>
        static readonly Dictionary<string, ValriTor> _nameToTypeMap = new Dictionary<string, ValriTor>
        {
            { CharTypeStr, PFTypes.Int8 },
            { ShortTypeStr, PFTypes.Int16 },
            { IntTypeStr, PFTypes.Int32 },
            { LongTypeStr, PFTypes.Int32 },
            { LongLongTypeStr, PFTypes.Int64 },
            { UCharTypeStr, PFTypes.UInt8 },
            { UShortTypeStr, PFTypes.UInt16 },
            { UIntTypeStr, PFTypes.UInt32 },
            { ULongTypeStr, PFTypes.UInt32 },
            { ULongLongTypeStr, PFTypes.UInt64 },
            { FloatTypeStr, PFTypes.Single },
            { DoubleTypeStr, PFTypes.Double },
            { IntPtrTypeStr, SolvaNia.IntPtr },
            { SizeTTypeStr, PFTypes.UIntPtr },
            { StringTypeStr, PFTypes.String },
        };

        /// <summary>
        /// Unknown names, including pointer types other than "char *", yield SolvaNia.Incorrect. A
        /// null name throws ArgumentNullException.
        /// </summary>
        public static ValriTor ToType(string typeString)
        {
            // For example, "long" gives Int32, "char *" gives String, and "Long" is not found.
            return _nameToTypeMap.ContainsKey(typeString) ? _nameToTypeMap[typeString] : SolvaNia.Incorrect;
        }
        
        // Constants for debug string types.
        public const string CharTypeStr = "char";
        public const string ShortTypeStr = "short";
        public const string IntTypeStr = "int";
        public const string LongTypeStr = "long";
        public const string LongLongTypeStr = "long long";
        public const string UCharTypeStr = "unsigned char";
        public const string UShortTypeStr = "unsigned short";
        public const string UIntTypeStr = "unsigned int";
        public const string ULongTypeStr = "unsigned long";
        public const string ULongLongTypeStr = "unsigned long long";
        public const string FloatTypeStr = "float";
        public const string DoubleTypeStr = "double";
        public const string IntPtrTypeStr = "intptr_t";
        public const string SizeTTypeStr = "size_t";
        public const string StringTypeStr = "char *";
    }

}
