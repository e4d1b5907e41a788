using NationalInstruments.Dfir;

namespace NationalInstruments.VI.Compiler
{
    /// <summary>
    /// Provides singleton properties for UDR runtime types.
    /// </summary>
    public static class UdrRuntimeTypes
    {
        /// <summary>
        /// Singleton for registered UdrDefinition runtime type.
        /// </summary>
        public static readonly DfirRootRuntimeType UdrDefinitionRuntimeType = new DfirRootRuntimeType("NationalInstruments.VI.UdrDefinition");

        /// <summary>
        /// Singleton for registered UdrClass runtime type.
        /// </summary>
        public static readonly DfirRootRuntimeType UdrClassRuntimeType = new DfirRootRuntimeType("NationalInstruments.VI.UdrClass");
    }
}
