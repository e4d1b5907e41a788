namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The definition that owns the envoys of a project or of a nested scope.
    /// </summary>
    public class EnvoyManager : Definition
    {
    }
}
