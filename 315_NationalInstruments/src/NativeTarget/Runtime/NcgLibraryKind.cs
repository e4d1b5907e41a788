using JetBrains.Annotations;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// The kind of NCG manager object being requested from the LabVIEW context.
    /// </summary>
    [UsedImplicitly]
    public enum NcgLibraryKind
    {
        #pragma warning disable 1591
        /// <summary>
        /// The values follow declaration order, with Compilation = 0 and Execution = 1.
        /// </summary>
        Compilation, Execution
        #pragma warning restore 1591
    }
}
