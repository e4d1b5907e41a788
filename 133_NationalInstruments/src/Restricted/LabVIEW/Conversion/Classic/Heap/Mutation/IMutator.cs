using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Heap.Mutation
{
    /// <summary>
    /// Defines a set of helpers for a heap mutation.
    /// </summary>
    public interface IMutator
    { 
        /// <summary>
        /// The version that this mutator updates an object to.
        /// </summary>
        LabVIEWVersion UpdatesToVersion { get; }

        /// <summary>
        /// Returns true if the given BasicObject needs this mutation.
        /// </summary>
        bool NeedsMutation(BasicObject obj);

        /// <summary>
        /// Mutate the object
        /// </summary>
        void Mutate(IPotentialMutationTable mutationTable, BasicObject obj, IMessageLog errorLog);
    }
}
