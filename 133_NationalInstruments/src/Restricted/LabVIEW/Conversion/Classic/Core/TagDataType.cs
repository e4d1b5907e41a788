using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core
{ 
    /// <summary>
    /// Data types of tags used by the saveload system.
    /// This enumeration doesn't seem to be used anywhere specifically in code, 
    /// comparisons are done by iterating through the range of these tag types.
    /// Instead, LoadFormat casts the raw data to a specific type when the tag routines
    /// are called.
    /// 
    /// Previous Attempts:
    /// We attempted to dynamically determine the data type based on the total length 
    /// known in the header and the assumption that data types were constant across
    /// the tags, but the types changed between versions and are actually dependent
    /// on the version that saved the tag into the file.
    /// 
    /// Grading:
    /// A to B - I attempted to clean this up a little bit by setting it so tags are
    /// accurately represented as Ignored or Special types with known lengths.
    /// </summary>
    public enum TagDataType
    {
        /// <summary>
        /// No type.
        /// </summary>
        None = 0,

        /// <summary>
        /// The first tag type
        /// </summary>
        FirstType = 100,

        /// <summary>
        /// true or false value. 1 byte.
        /// </summary>
        Bool = 100,

        /// <summary>
        /// Identifier of the SaveLoad type. 4 bytes.
        /// </summary>
        TypeID,

        /// <summary>
        /// Short pascal string (255 bytes).
        /// </summary>
        ShortPascalString,

        /// <summary>
        /// Long pascal string. (4 byte length).
        /// </summary>
        LongPascalString,

        /// <summary>
        /// Long string (LvStrRecHdl = 4 byte handle). 
        /// </summary>
        String,

        /// <summary>
        /// Signed 4 byte integer. 
        /// </summary>
        Int32,

        /// <summary>
        /// Signed 2 byte integer.
        /// </summary>
        Int16,

        /// <summary>
        /// Signed 1 byte integer. 
        /// </summary>
        Int8,

        /// <summary>
        /// 32 bit floating point.
        /// </summary>
        Float32,

        /// <summary>
        /// 64 bit floating point.
        /// </summary>
        Float64,

        /// <summary>
        /// A color that is stored as an unsigned 32 bit integer.
        /// </summary>
        DColor,

        /// <summary>
        /// A stipple pattern.
        /// </summary>
        DPattern,

        /// <summary>
        /// A rectangle defined as top, left, bottom, right.
        /// </summary>
        Rectangle,

        /// <summary>
        /// A Point defined as top, left.
        /// </summary>
        Point,

        /// <summary>
        /// A compact pascal string.
        /// </summary>
        CompactPascalString,

        /// <summary>
        /// An LV path.
        /// </summary>
        Path,

        /// <summary>
        /// Library version type.
        /// </summary>
        LibraryVersion,

        /// <summary>
        /// 4 byte length followed by N long pascal strings.
        /// </summary>
        List,

        /// <summary>
        /// 4 byte index and 4 byte length followed by N long pascal strings.
        /// </summary>
        ListOtherHeap,

        /// <summary>
        /// Opens and closes a scope; can be 8 or 12 bytes, depending on whether there is an owner word or not
        /// when it's read from disk.
        /// </summary>
        ScopedObject,

        /// <summary>
        /// Opens and close a scope for a link to an object in a different heap; guaranteed to be 12 bytes (with an owner word)
        /// when read from disk.
        /// </summary>
        ScopedObjectOtherHeap,

        /// <summary>
        /// Opens and closes a scope; guaranteed to be 8 bytes (with no owner word when read from diskk).
        /// </summary>
        ScopedObjectNoOwner,

        /// <summary>
        /// 4 byte string length followsd by n characters.
        /// </summary>
        Text,

        /// <summary>
        /// Used to index into the object manager (2 bytes).
        /// </summary>
        ObjectManagerId,

        /// <summary>
        /// 4 byte type ID, 4 byte AppData,  N bytes load everything.
        /// </summary>
        Special4,

        /// <summary>
        /// 4 byte type ID, N bytes loadEverything.
        /// </summary>
        Special2,

        /// <summary>
        /// N bytes loadEverything.
        /// </summary>
        Special0,

        /// <summary>
        /// Ignored data with a 4 byte length field.
        /// </summary>
        Ignored4,

        /// <summary>
        /// Ignored data with a 2 byte length field.
        /// </summary>
        Ignored2,

        /// <summary>
        /// Ignored data with a 1 byte length field.
        /// </summary>
        Ignored1,

        /// <summary>
        /// This tag is variable length and shouldn't be parsed using a RawData length.
        /// </summary>
        Variable,

        /// <summary>
        /// Ignored data with a 4 byte length field, but int32 dcoded.
        /// </summary>
        IgnoredInt32,

        /// <summary>
        /// The last type, the above ignored types may not have strict tag checking on the length
        /// because these types had inconsistent length fields in the data stream.
        /// </summary>
        LastType = Variable,

        /// <summary>
        /// Array (added to other type).
        /// </summary>
        Array = unchecked((int)0x10000000),

        /// <summary>
        /// A 128-bit time, 8 byte int, 8 byte fractional seconds (1 tick = 2^-64 seconds)
        /// </summary>
        Time128,

        /// <summary>
        /// A 64-bit integer.
        /// </summary>
        Int64,

        /// <summary>
        /// An 8-bit byte.
        /// </summary>
        UInt8,

        /// <summary>
        /// A 32-bit unsigned int.
        /// </summary>
        UInt32,

        // The data types the heap classes' tags name beyond those above (the parser has no case
        // for them, so their tags are logged as not parsed); the numbers are the parser's own.
        ArrayH,
        CStrArrayH,
        CIDArrayH,
        ArrayOfString,
        StringArray,
        OverrideString,
        Int32Array,
        Int32Array1,
        Int32Array2,
        Int32Seq,
        ErrList,
        U16Str,
        Object,
        TupleOfGStrings,
        SearchOperator,
    }
}
