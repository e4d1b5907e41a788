using System;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Cache object which is passed with packing and copying native data. This client-owned cache object holds the state
    /// of missed elements and helps compute how to reconcile these missed elements as we move between states in pack / copy
    /// emitting. This is modeled after the DataspaceUpdateState in the ExecutionFramework.
    /// </summary>
    public class NativeDataUpdateState
    {
        /// <summary>
        /// This value is the count of elements whose managed representation has not been updated even though the values altered
        /// in native form and also those elements that are yet to be packed. Every time elements are copied to the managed form,
        /// this value is reset to 0.
        /// </summary>
        private int _missedManagedDataCount;

        /// <summary>
        /// This value is the count of elements whose native binary representation has not been updated even though the values
        /// altered in its managed form.
        /// </summary>
        private int _missedPackedDataCount;

        /// <summary>
        /// This value is a flag indicating whether or not there is a need for a full pack of all of the data on the next pack. This
        /// usually happens when the managed code layer writes data into the external model.
        /// </summary>
        private bool _packAllNextTime;

        /// <summary>
        /// The cluster fields whose element at <see cref="ElementIndex"/> is being read, when a read goes into a cluster field.
        /// </summary>
        internal DataValues.ClusterFieldCollection ClusterFieldData { get; set; }

        internal int ElementIndex { get; set; }

        /// <summary>
        /// Constructor for native data update state
        /// </summary>
        public NativeDataUpdateState()
        {
            _missedManagedDataCount = 0;
            _missedPackedDataCount = 0;
            _packAllNextTime = false;
        }

        /// <summary>
        /// This function determines the number of elements for NCG to report on the next copy to managed memory based off of what
        /// NCG said on the previous pack. This function will return a count indicating how much to copy over from native
        /// to managed memory.
        /// </summary>
        /// <param name="numberOfNewElementsReportedByNcg">The number of new elements NCG reported on the previous pack.</param>
        /// <param name="maxNumberOfElements">The maximum number of elements available to access</param>
        /// <returns>The number to copy over from native to managed memory.</returns>
        public int OnCopyToManagedMemory(int numberOfNewElementsReportedByNcg, int maxNumberOfElements)
        {
            // Example: with 3 missed managed elements, 5 newly reported and a maximum of 6, this
            // copies min(8, 6) = 6 elements.
            int numToCopyToManagedMemory = _missedManagedDataCount + numberOfNewElementsReportedByNcg;
            // Elements reported here are still owed to the next pack, so they carry over to that
            // count.
            _missedPackedDataCount += numberOfNewElementsReportedByNcg;
            // The count resets even when Math.Min below clips it, so elements past the maximum are
            // not carried into the next copy.
            _missedManagedDataCount = 0;
            return Math.Min(numToCopyToManagedMemory, maxNumberOfElements);
        }

        /// <summary>
        /// This function determines the number of elements for NCG to report on the next pack based off of what NCG said on the
        /// previous copy to managed memory. This function will return a count indicating how much to pack from managed memory to the
        /// native memory buffer.
        /// </summary>
        /// <param name="numberOfNewElementsReportedByNcg">The most recent count of the number of new elements that NCG reported.</param>
        /// <param name="maxNumberOfElements">The maximum number of elements available to access</param>
        /// <returns>The number to pack from managed memory to native memory.</returns>
        public int OnPack(int numberOfNewElementsReportedByNcg, int maxNumberOfElements)
        {
            // Mirrors OnCopyToManagedMemory: pack owes what earlier copies reported plus what is
            // new now.
            int numToPack = _missedPackedDataCount + numberOfNewElementsReportedByNcg;
            // Elements reported at pack time are owed to the next copy to managed memory.
            _missedManagedDataCount += numberOfNewElementsReportedByNcg;
            _missedPackedDataCount = 0;
            // The counters above update before this check, so a full pack still leaves the
            // bookkeeping correct; the flag clears, and only one pack is forced to be full.
            if (_packAllNextTime)
            {
                _packAllNextTime = false;
                return maxNumberOfElements;
            }
            return Math.Min(numToPack, maxNumberOfElements);
        }

        /// <summary>
        /// This function is called if the dataspaceupdate knows that we will modify the managed data. It marks the flag indicating
        /// whether or not a full pack is expected on the next pack. This ensures that data written into the managed model is packed.
        /// </summary>
        public void OnWritten()
        {
            _packAllNextTime = true;
        }
    }
}
