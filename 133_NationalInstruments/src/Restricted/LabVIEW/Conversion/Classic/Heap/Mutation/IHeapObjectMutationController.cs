using System.Linq;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Heap.Mutation
{
    /// <summary>
    /// Defines an interface for a type that runs heap mutations.
    /// </summary>
    public interface IHeapObjectMutationController : IPotentialMutationTable
    {
        /// <summary>
        /// Removes an object from the controller.
        /// </summary>
        /// <param name="obj">The heap object to remove.</param>
        /// <returns>Returns true if a mutation for the object existed and was removed,
        /// false otherwise.</returns>
        bool Remove(BasicObject obj);

        /// <summary>
        /// Runs all mutations against the plurality of objects that are
        /// associated with each mutation.
        /// </summary>
        /// <param name="errorLog">If there is an error during processing, this will be logged.</param>
        void RunAllMutations(IMessageLog errorLog);
    }
}
