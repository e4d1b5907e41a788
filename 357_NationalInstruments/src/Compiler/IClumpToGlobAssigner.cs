using System.Collections.Generic;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// An interface that is responsible for assigning clumps to globs.
    /// </summary>
    public interface IClumpToGlobAssigner
    {
        /// <summary>
        /// Partitions a collection of clumps into glob-sized collections of clumps according to some algorithm,
        /// and assigns those clumps to globs.
        /// NOTE:  This API exists for unit testing purposes only; do not use this outside of the scope of unit testing.
        /// </summary>
        /// <param name="diagramClumps">
        /// The entire set of clumps associated with the function that is sequential and to be compiled.
        /// </param>
        void AssignClumpsToGlobs(IList<Clump> diagramClumps);
    }
}
