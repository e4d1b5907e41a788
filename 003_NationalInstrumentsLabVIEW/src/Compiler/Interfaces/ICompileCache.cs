using NationalInstruments.LabVIEW.DFIR;

namespace NationalInstruments.LabVIEW.Compiler.Interfaces
{
    /// <summary>
    /// Gives the compiler the source DFIR of the VIs it compiles by name (Inlining copies a subVI's graph
    /// into its caller; 048's CompileCache answers from the top-level compile spec).
    /// </summary>
    public interface ICompileCache
    {
        /// <summary>
        /// Returns a copy of the source DFIR of the named VI, or null when the cache holds no such VI.
        /// </summary>
        VirtualInstrument GetSourceDFIRFor(string viName);
    }
}
