namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Compilation is the default value 0, so an uninitialized field reads as Compilation.
    /// </summary>
    public enum NCGLibraryKind
    {
        /// <summary>
        /// indicates library is built from LabVIEW source as part of the LV distribution.
        /// </summary>
        Compilation,
        /// <summary>
        /// indicates library is built from C/C++ source.
        /// </summary>
        Execution
    }
}
