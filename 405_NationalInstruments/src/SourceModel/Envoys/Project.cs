namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// A project: its envoys, services and storage.
    /// </summary>
    public class Project
    {
    }
}
