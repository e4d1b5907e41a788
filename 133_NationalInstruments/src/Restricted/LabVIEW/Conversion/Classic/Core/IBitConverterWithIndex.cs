using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core
{ 
    /// <summary>
    /// Adds overloads that read at an offset instead of only from the start of the array. Callers
    /// must pass an index where index plus the width of the type (2, 4 or 8 bytes) does not exceed
    /// the array length. For example, ToInt32(value, 6) needs at least 10 bytes.
    /// </summary>
    public interface IBitConverterWithIndex : IBitConverter
    { 
        /// <summary>
        /// Turns the eight bytes of the array starting at index into a double.
        /// </summary>
        /// <param name="value">The bytes to convert.</param>
        /// <param name="index">The index into value to start converting.</param>
        /// <returns>The converted value.</returns>
        double ToDouble(byte[] value, int index);

        /// <summary>
        /// Turns the two bytes of the array starting at index into a short.
        /// </summary>
        /// <param name="value">The bytes to convert.</param>
        /// <param name="index">The index into value to start converting.</param>
        /// <returns>The converted value.</returns>
        short ToInt16(byte[] value, int index);

        /// <summary>
        /// Turns the four bytes of the array starting at index into an int.
        /// </summary>
        /// <param name="value">The bytes to convert.</param>
        /// <param name="index">The index into value to start converting.</param>
        /// <returns>The converted value.</returns>
        int ToInt32(byte[] value, int index);

        /// <summary>
        /// Turns the eight bytes of the array starting at index into a long.
        /// </summary>
        /// <param name="value">The bytes to convert.</param>
        /// <param name="index">The index into value to start converting.</param>
        /// <returns>The converted value.</returns>
        long ToInt64(byte[] value, int index);

        /// <summary>
        /// Turns the four bytes of the array starting at index into a float.
        /// </summary>
        /// <param name="value">The bytes to convert.</param>
        /// <param name="index">The index into value to start converting.</param>
        /// <returns>The converted value.</returns>
        float ToSingle(byte[] value, int index);

        /// <summary>
        /// Turns the first two bytes of the array starting at index into a ushort.
        /// </summary>
        /// <param name="value">The bytes to convert.</param>
        /// <param name="index">The index into value to start converting.</param>
        /// <returns>The converted value.</returns>
        ushort ToUInt16(byte[] value, int index);

        /// <summary>
        /// Turns the four bytes of the array starting at index into a uint.
        /// </summary>
        /// <param name="value">The bytes to convert.</param>
        /// <param name="index">The index into value to start converting.</param>
        /// <returns>The converted value.</returns>
        uint ToUInt32(byte[] value, int index);

        /// <summary>
        /// Turns the eight bytes of the array starting at index into a ulong.
        /// </summary>
        /// <param name="value">The bytes to convert.</param>
        /// <param name="index">The index into value to start converting.</param>
        /// <returns>The converted value.</returns>
        ulong ToUInt64(byte[] value, int index);
    }
}
