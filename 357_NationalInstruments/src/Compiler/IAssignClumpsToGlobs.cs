using System.Collections.Generic;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Public interface that must be implemented for it to be able to assign clumps to globs.
    /// </summary>
    public interface IAssignClumpsToGlobs
    {
        /// <summary>
        /// Assigns clumps to globs in the order specified in diagramClumps.
        /// </summary>
        /// <param name="diagramClumps"></param>
        void AssignClumpsToGlobs(IList<Clump> diagramClumps);
    }
}
