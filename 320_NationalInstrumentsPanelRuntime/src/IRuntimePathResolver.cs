namespace NationalInstruments.PanelRuntime;
/// <summary>
/// Resolves paths provided by other parts of the system to NXG URL paths.
/// </summary>
public interface IRuntimePathResolver
{
    /// <summary>
    /// Should be implemented to convert LabVIEW-encoded paths into a usable path for the Runtime
    /// </summary>
    /// <param name="encodedPath">LabVIEW encoded path</param>
    /// <param name="encodedPathRelativeToComponent">Base path for relative paths in the LabVIEW-encoded path</param>
    /// <returns></returns>
    public string GetRuntimePath(string encodedPath, string encodedPathRelativeToComponent);
}
#pragma warning restore CA1200
