namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Defines a <see cref="MemoryMonitorData"/>.
    /// </summary>
    public sealed class MemoryMonitorData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryMonitorData" /> class.
        /// </summary>
        /// <param name="totalPhysicalMemory">The total physical memory.</param>
        /// <param name="freePhysicalMemory">The free physical memory.</param>
        /// <param name="totalVirtualMemory">The total virtual memory.</param>
        /// <param name="freeVirtualMemory">The free virtual memory.</param>
        public MemoryMonitorData(double totalPhysicalMemory, double freePhysicalMemory, double totalVirtualMemory, double freeVirtualMemory)
        {
            // Values are stored as given with no unit conversion or range check, so free can
            // exceed total if the caller supplies it.
            this.TotalPhysicalMemory = totalPhysicalMemory;
            this.FreePhysicalMemory = freePhysicalMemory;
            this.TotalVirtualMemory = totalVirtualMemory;
            this.FreeVirtualMemory = freeVirtualMemory;
        }

        /// <summary>
        /// Gets the total physical memory.
        /// </summary>
        public double TotalPhysicalMemory
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the free physical memory.
        /// </summary>
        public double FreePhysicalMemory
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the total virtual memory.
        /// </summary>
        public double TotalVirtualMemory
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the free virtual memory.
        /// </summary>
        public double FreeVirtualMemory
        {
            get;
            private set;
        }
    }
}
