namespace NationalInstruments.Pxi.Platform.SystemManagement
{
    /// <summary>
    /// Whether a required package is installed for development too or for the runtime target only
    /// (PxiRequiredSoftwareService's packages; nothing persists the values).
    /// </summary>
    internal enum PackageTargetType
    {
        Development,
        Runtime
    }
}
