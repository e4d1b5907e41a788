using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Compilation information struct that is intended to contain the results of a compile job.
    /// </summary>
    public struct CompileInformation
    {
        /// <summary>
        /// Gets or sets the compile cache entry.
        /// </summary>
        public CompileCacheEntry CompileCacheEntry { get; set; }

        /// <summary>
        /// Gets or sets the compile signature.
        /// </summary>
        public CompileSignature CompileSignature { get; set; }

        /// <summary>
        /// Gets or sets the built package.
        /// </summary>
        public IBuiltPackage BuiltPackage { get; set; }
    }
}
