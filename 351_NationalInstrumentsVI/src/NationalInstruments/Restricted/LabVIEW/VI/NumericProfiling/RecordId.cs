using System;
using System.Globalization;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// Struct that represents serializable record id.
    /// </summary>
    public struct RecordId
    {
        /// <summary>
        /// Empty Id
        /// </summary>
        public static readonly RecordId EmptyId = new RecordId(0, 0);

        /// <summary>
        /// vi instance sequential id
        /// </summary>
        public ushort VIInstanceSequentialId { get; }

        /// <summary>
        /// Terminal sequential id
        /// </summary>
        public ushort TerminalSequentialId { get; }

        /// <summary>
        /// Consructs a new Record Id struct
        /// </summary>
        public RecordId(ushort viInstanceSequentialId, ushort terminalSequentialId)
        {
            VIInstanceSequentialId = viInstanceSequentialId;
            TerminalSequentialId = terminalSequentialId;
        }

        /// <summary>
        /// Returns a Record Id struct from given string form (<see cref="CreateEquivalentInt"/>
        /// </summary>
        public RecordId(string groupName)
        {
            // The text is a decimal int: the high 16 bits hold the instance id and the low 16 bits
            // the terminal id. For example, "65539" gives instance 1 and terminal 3. Non-numeric
            // text throws FormatException, and null parses as 0, giving EmptyId.
            var value = Convert.ToInt32(groupName, CultureInfo.InvariantCulture);
            VIInstanceSequentialId = (ushort)(value >> (sizeof(ushort) * 8));
            TerminalSequentialId = (ushort)value;
        }

        /// <summary>
        /// Validates compatibility with old legacy ids and returns the int form of given record id.
        /// </summary>
        public int CreateEquivalentInt()
        {
            // The low 16 bits of the shifted part are zero, so the XOR acts as OR. Instance 1 with
            // terminal 3 gives 65539. An instance id of 32768 or more gives a negative int, which
            // still round-trips through the string constructor.
            return (VIInstanceSequentialId << (sizeof(ushort) * 8)) ^ TerminalSequentialId;
        }

        /// <summary>
        /// <see cref="object.Equals(object)"/>
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is RecordId)
            {
                RecordId idToCompare = (RecordId)obj;
                return VIInstanceSequentialId == idToCompare.VIInstanceSequentialId && 
                    TerminalSequentialId == idToCompare.TerminalSequentialId;
            }
            return false;
        }

        /// <summary>
        /// <see cref="object.GetHashCode"/>
        /// </summary>
        public override int GetHashCode()
        {
            // Both fields feed the hash, so ids that are equal under Equals hash equal.
            return HashCodeHelper.CombineHashCodes(VIInstanceSequentialId.GetHashCode(),
                                                   TerminalSequentialId.GetHashCode());
        }

        /// <summary>
        /// Compare equal
        /// </summary>
        public static bool operator ==(RecordId left, RecordId right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Compare not equal
        /// </summary>
        public static bool operator !=(RecordId left, RecordId right)
        {
            return !(left == right);
        }

        public override string ToString()
        {
            // This decimal text is the TDMS group name for the record, and the string constructor
            // parses it back.
            return CreateEquivalentInt().ToString(CultureInfo.InvariantCulture);
        }
    }
}
