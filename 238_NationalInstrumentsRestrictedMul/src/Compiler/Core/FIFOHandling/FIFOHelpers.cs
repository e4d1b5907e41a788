// Stand-in: the FIFO facts of the FPGA target (how a FIFO's depth is implemented and its read latency) come from the
// FPGA module, which the tree lacks. This plain form lets the analysis and the FIFO manager run: a depth is never
// below the FIFO's empty threshold, every FIFO is a block-RAM circular buffer, and data is read one cycle after it is
// asked for.
using NationalInstruments.DataTypes;
using NationalInstruments.Fpga.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.FIFOHandling
{
    /// <summary>
    /// Sizes the FIFOs that connect the diagram's actors.
    /// </summary>
    public static class FIFOHelpers
    {
        /// <summary>
        /// The depth a FIFO of the given element type gets: the asked depth, raised to the empty threshold.
        /// </summary>
        public static int CoerceFIFODepth(ValriTor dataType, int depth, int emptyThreshold)
        {
            return System.Math.Max(depth, emptyThreshold);
        }

        /// <summary>
        /// How a FIFO of the given depth is built.
        /// </summary>
        public static FifoType ImplementationMethod(uint depth)
        {
            return FifoType.BlockRamCircularBuffer;
        }

        /// <summary>
        /// Cycles from a read request to the data of a FIFO of the given depth.
        /// </summary>
        public static uint Latency(uint depth)
        {
            return 1;
        }
    }
}
