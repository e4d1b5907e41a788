/*
 * Narrows an Int64 to UInt32, turning any negative or too-large value into a DAQ exception with
 * code -200499 instead of an OverflowException.
 */
using System;
namespace NationalInstruments.DAQmx.Internal
{
    internal static class TypeConvert
    {
        public static UInt32 ToUInt32(Int64 value)
        {
            UInt32 converted;
            try
            {
                converted = Convert.ToUInt32(value);
            }
            catch (OverflowException)
            {
                throw ExceptionBuilder.DaqExceptionWithCode(-200499);
            }

            return converted;
        }
    }
}
