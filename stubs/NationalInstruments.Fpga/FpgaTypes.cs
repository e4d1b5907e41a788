// Stand-in for the FPGA module's data types that the multirate diagram (238) names: the module wraps a port's type as a
// local FIFO type for its compiler. The module is absent, so the wrap stops here.
using System;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Fpga.DataTypes
{
    /// <summary>
    /// The FPGA module's type factory.
    /// </summary>
    public static class FpgaTypes
    {
        /// <summary>
        /// A local FIFO of <paramref name="elementType"/>: the FPGA module's type, which is not installed.
        /// </summary>
        public static ValriTor CreateLocalFifoType(ValriTor elementType)
        {
            throw new NotSupportedException("FIFO types are the FPGA module's, which is not installed.");
        }
    }
}
