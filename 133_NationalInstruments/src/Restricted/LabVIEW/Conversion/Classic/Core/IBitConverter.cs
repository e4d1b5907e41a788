using System;
using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core
{
    /// <summary>
    /// A language agnostic bit converter that operates on a byte[].
    /// Intentionally named IBitConverter after System.BitConverter
    /// so that code for both managed and native versions employ the
    /// same interfaces.  While having methods that take a startIndex
    /// and begin parsing there would be more efficient, actually being able
    /// to compare our code with the code in the native and .NET versions 
    /// of LabVIEW is more important.
    /// </summary>
    public interface IBitConverter
    { 
        /// <summary>
        /// Turns the first eight bytes of the array into a double.
        /// </summary>
        /// <param name="value">The eight bytes to turn into a double.</param>
        /// <returns>The converted value.</returns>
        double ToDouble(byte[] value);

        /// <summary>
        /// Turns the first two bytes of the array into a short.
        /// </summary>
        /// <param name="value">The bytes to convert.</param>
        /// <returns>The converted value.</returns>
        short ToInt16(byte[] value);

        /// <summary>
        /// Turns the first four bytes of the array into an int.
        /// </summary>
        /// <param name="value">The bytes to convert.</param>
        /// <returns>The converted value.</returns>
        int ToInt32(byte[] value);

        /// <summary>
        /// Turns the first eight bytes of the array into a long.
        /// </summary>
        /// <param name="value">The bytes to convert.</param>
        /// <returns>The converted value.</returns>
        long ToInt64(byte[] value);

        /// <summary>
        /// Turns the first four bytes of the array into a float.
        /// </summary>
        /// <param name="value">The bytes to convert.</param>
        /// <returns>The converted value.</returns>
        float ToSingle(byte[] value);

        /// <summary>
        /// Turns the first two bytes of the array into a ushort.
        /// </summary>
        /// <param name="value">The bytes to convert.</param>
        /// <returns>The converted value.</returns>
        ushort ToUInt16(byte[] value);
        
        /// <summary>
        /// Turns the first four bytes of the array into a uint.
        /// </summary>
        /// <param name="value">The bytes to convert.</param>
        /// <returns>The converted value.</returns>
        uint ToUInt32(byte[] value);
        
        /// <summary>
        /// Turns the first eight bytes of the array into a ulong.
        /// </summary>
        /// <param name="value">The bytes to convert.</param>
        /// <returns>The converted value.</returns>
        ulong ToUInt64(byte[] value);
    }
}
