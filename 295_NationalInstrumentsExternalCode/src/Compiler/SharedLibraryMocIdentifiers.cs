/*
 * Holds the single runtime type tag, "SharedLibrary", reported for shared-library graphs.
 */
using NationalInstruments.Dfir;

namespace NationalInstruments.ExternalCode.Compiler
{
    // Represents runtimeType of SharedLibraryMoc
    public static class SharedLibraryMocIdentifiers
    {
        public static readonly DfirRootRuntimeType SharedLibraryRuntimeType = new DfirRootRuntimeType("SharedLibrary");
    }
}
