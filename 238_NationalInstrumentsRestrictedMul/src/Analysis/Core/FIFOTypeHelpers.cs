using NationalInstruments.Fpga.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.FIFOHandling;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// Determines FPGA FIFO type based on FIFO size.
    /// </summary>
    public static class FIFOTypeHelpers
    {
        /// <summary>
        /// Determines FPGA FIFO type based on FIFO depth.
        /// </summary>
        public static FIFOType DetermineFIFOType(this IAnalysisEdge edge, int fifoSize)
        {
            var fifoType = FIFOType.Unbounded;
            // A negative size means Unbounded. The check must come before the uint cast, which
            // would turn a negative size into a huge one.
            if (fifoSize < 0)
                return fifoType;
            
            var implementationMethod = FIFOHelpers.ImplementationMethod((uint)fifoSize);
            // Only a block-RAM circular buffer counts as Bounded, and every other implementation
            // is Unbounded.
            switch (implementationMethod)
            {
                case FifoType.BlockRamCircularBuffer:
                    fifoType = FIFOType.Bounded;
                    break;
                default:
                    fifoType = FIFOType.Unbounded;
                    break;
            }
            return fifoType;
        }
    }
}
