using NationalInstruments.Core;

namespace NationalInstruments.LabVIEW.Compiler
{
    using System.Collections.Generic;
    using DFIR;

    /// <summary>
    /// Assigns Clumps to Glob.
    /// </summary>
    public interface IAssignClumpsToGlobs
    {
        /// <summary>
        /// Assigns the clumps to globs.
        /// </summary>
        /// <param name="diagramClumps">The diagram clumps.</param>
        void AssignClumpsToGlobs(IList<Clump> diagramClumps);
    }
}
