namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// A project item: it stands for a definition (loaded or not) and carries the services bound to it.
    /// </summary>
    public abstract class Envoy : Content
    {
    }
}
