using NationalInstruments.Dfir;

namespace NationalInstruments.ExternalCode.Compiler
{
    /// <summary>
    /// Defines the keyword strings associated with the definition envoys and roots of the ExternalCode MOC
    /// </summary>
    public static class DotNetInterfaceMocIdentifiers
    {
        /// <summary>
        /// The runtime type for the document.
        /// </summary>
        public static readonly DfirRootRuntimeType DotNetInterfaceRuntimeType =
            new DfirRootRuntimeType("DotNetInterface");
    }
}
