using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Indicates that the reentrant component contains a "packed" library
    /// </summary>
    public interface IEmbeddedLibraryBuiltPackage : IBuiltPackage
    {
        /// <summary>
        /// Returns the name of the "packed" library
        /// </summary>
        string LibraryName { get; }

        /// <summary>
        /// Returns the bytes of the "packed" library (the native VI compile handler hands them to its DFIR serializer)
        /// </summary>
        byte[] GetBinary();
    }
}
