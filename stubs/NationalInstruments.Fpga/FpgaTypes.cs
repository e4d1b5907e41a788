// Stand-in for the FPGA module's data types: the local FIFO type that wraps an element type is the absent module's own type,
// so making one stops at this boundary (D14).
using System;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Fpga.DataTypes
{
    /// <summary>
    /// The FPGA module's data types.
    /// </summary>
    public static class FpgaTypes
    {
        /// <summary>
        /// Makes the type of a local FIFO of <paramref name="elementType"/>: a type of the FPGA module, which is absent.
        /// </summary>
        public static ValriTor CreateLocalFifoType(ValriTor elementType)
        {
            throw new NotSupportedException("Local FIFO types are provided by the FPGA module, which is not installed.");
        }
    }
}
