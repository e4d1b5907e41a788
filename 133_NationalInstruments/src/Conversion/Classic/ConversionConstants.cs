namespace NationalInstruments.Conversion.Classic
{
    /// <summary>
    /// Written new (callers name them, no file declares them): VI constants the converters use.
    /// </summary>
    internal static class VIConstants
    {
        /// <summary>
        /// Connection indexes are bytes (the converters key their terminal maps by byte), so every byte index below
        /// this one is tried when a subVI's terminals are mapped.
        /// </summary>
        public const byte MaximumNumberOfConnections = byte.MaxValue;
    }

    /// <summary>
    /// The error ids the engine reports its internal errors with; the numbers are not in the tree (the next free values).
    /// </summary>
    internal static class LogCategories
    {
        internal static class Compiler
        {
            public const uint ImplementationMismachInternalError = 1;
        }
    }
}
