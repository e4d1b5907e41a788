using NationalInstruments.Conversion.Classic.Heap;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Heap.Mutation
{
    /// <summary>
    /// Defines an interface for a type that associates a heap object with
    /// a potential mutation of that object.
    /// </summary>
    public interface IPotentialMutationTable
    {
        /// <summary>
        /// Determines if a mutation should be associated with <paramref name="obj"/>
        /// based on the objects type and added if the mutation doesn't already exist.
        /// </summary>
        /// <param name="obj">The object to associate mutations with.</param>
        /// <returns>Returns true if a mutation for <paramref name="obj"/> was added, false otherwise.</returns>
        bool Add(BasicObject obj);

        /// <summary>
        /// Marks the potential mutation associated with the specified object for removal,
        /// an object should be marked for removal after it has be mutated.
        /// </summary>
        /// <param name="obj">The object with an associated potential mutation.</param>
        /// <returns>Returns true if <paramref name="obj"/> is associated with a potential mutation, false otherwise.</returns>
        bool MarkForRemove(BasicObject obj);
    }
}
