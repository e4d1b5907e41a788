using System;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// The classes implementing this interface have a Refnum like behavior,
    /// and are have an ID base.
    /// </summary>
    public interface IRefnumTypeWithIOBaseRefnumID
    {
        /// <summary>
        /// This string key for the predefined class refnum kinds.
        /// </summary>
        string ClassName { get; }

        /// <summary>
        /// The tag type is null for IVI and VISA or a combination of client and plugin operations.
        /// </summary>
        BaseType TagType { get; }
    }

    /// <summary>
    /// Constant strings for refnum kinds.
    /// These strings are used as keys for the known sub types of Refnums.
    /// </summary>
    public static class RefnumKindConstants
    {
        /// <summary>
        /// Kind is used only internally by data compiler.
        /// </summary>
        public const string UDRefnumKind = "UDRefnum";

        /// <summary>
        /// Kind is used only internally by data compiler.
        /// </summary>
        public const string UDTagKind = "UDTag";
        /// <summary>
        /// Key for User Defined Tag Refnum Kind.
        /// </summary>
        public const string UDTagRefnumKind = "UDTagRefnum";
        /// <summary>
        /// Key for User Defined Tag Flatten Refnum Kind.
        /// </summary>
        public const string UDTagFlattenRefnumKind = "UDTagFlattenRefnum";
        /// <summary>
        /// Key for IVI refnum.
        /// </summary>
        public const string IVIRefnumKind = "IVIRefnum";
        /// <summary>
        /// Key for IMAQ refnum.
        /// </summary>
        public const string IMAQRefnumKind = "IMAQRefnum";
        /// <summary>
        /// Key for VISA refnum.
        /// </summary>
        public const string VISARefnumKind = "VISARefnum";
        /// <summary>
        /// Key for System Tag Refnum Kind.
        /// </summary>
        public const string SystemTagKind = "SystemTag";
        /// <summary>
        /// Key for LabVIEW object refnum.
        /// </summary>
        public const string LabVIEWObjectKind = "LabVIEWObject";
        /// <summary>
        /// Key for a TCP network connection refnum.
        /// </summary>
        public const string TcpNetworkConnectionRefnumKind = "TcpNetworkConnectionRefnum";
        /// <summary>
        /// Key for a UDP network connection refnum.
        /// </summary>
        public const string UdpNetworkConnectionRefnumKind = "UdpNetworkConnectionRefnum";
        /// <summary>
        /// Key for Fifo refnum
        /// </summary>
        public const string FifoRefnumKind = "FIFORefnumType";
        /// <summary>
        /// Kind to denote that this refnum is part of the build in list.
        /// </summary>
        public const string BuiltInKind = "BuiltIn";
    }

    /// <summary>
    /// The units of a number.
    /// </summary>
    public enum NumberUnitType
    {
        /// <summary>
        /// First user defined polynomial unit
        /// </summary>
        PolyUnit9 = -9,

        /// <summary>
        /// Second user defined polynomial unit
        /// </summary>
        PolyUnit8 = -8,

        /// <summary>
        /// Third user defined polynomial unit
        /// </summary>
        PolyUnit7 = -7,

        /// <summary>
        /// Fourth user defined polynomial unit
        /// </summary>
        PolyUnit6 = -6,

        /// <summary>
        /// Fifth user defined polynomial unit
        /// </summary>
        PolyUnit5 = -5,

        /// <summary>
        /// Sixth user defined polynomial unit
        /// </summary>
        PolyUnit4 = -4,

        /// <summary>
        /// Seventh user defined polynomial unit
        /// </summary>
        PolyUnit3 = -3,

        /// <summary>
        /// Eigth user defined polynomial unit
        /// </summary>
        PolyUnit2 = -2,

        /// <summary>
        /// Nineth user defined polynomial unit
        /// </summary>
        PolyUnit1 = -1,

        /// <summary>
        /// Radians
        /// </summary>
        Radians = 0,

        /// <summary>
        /// Steradians
        /// </summary>
        Steradians,

        /// <summary>
        /// Seconds
        /// </summary>
        Seconds,

        /// <summary>
        /// Meters
        /// </summary>
        Meters,

        /// <summary>
        /// Kilograms
        /// </summary>
        Kilograms,

        /// <summary>
        /// Amperes
        /// </summary>
        Amperes,

        /// <summary>
        /// Kelvins
        /// </summary>
        Kelvins,

        /// <summary>
        /// Moles
        /// </summary>
        Moles,

        /// <summary>
        /// Candelas
        /// </summary>
        Candelas,

        /// <summary>
        /// Invalid Unit
        /// Internal use only
        /// </summary>
        InvalidUnit,

        /// <summary>
        /// The First Polynomial Unit
        /// </summary>
        FirstPolyUnit = -9,

        /// <summary>
        /// The Last Polynomial Unit
        /// </summary>
        LastPolyUnit = -1,

        /// <summary>
        /// The First Real Unit
        /// </summary>
        FirstRealUnit = 0,

        /// <summary>
        /// The Last Real Unit
        /// </summary>
        LastRealUnit = Candelas,

        /// <summary>
        /// The First Base Unit
        /// </summary>
        FirstBaseUnit = FirstPolyUnit,

        /// <summary>
        /// The Last Base Unit
        /// </summary>
        LastBaseUnit = InvalidUnit,
    }

    /// <summary>
    /// Flags for NumericType.
    /// </summary>
    [Flags]
    [ClassicSource("//labview/components/tdcore/trunk/10.0/source/tdcore/TDNumericPrivate.h#2", Symbol = "TDNumericImpFlags")]
    public enum NumericFlags
    {
        /// <summary>
        /// This numeric type represents a pointer sized integer (4 bytes on 32 bit platforms, 8 on 64 bit).
        /// </summary>
        PointerSizedInteger = 1 << 0,
    }

    /// <summary>
    /// The physical type of numeric value held by a variable.
    /// </summary>
    public enum RangeFormat
    {
        /// <summary>
        /// Float64.
        /// </summary>
        Float64 = 0,
        /// <summary>
        /// Fixed point
        /// </summary>
        FXP = 1
    }
}
