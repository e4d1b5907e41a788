namespace NationalInstruments.DataInfrastructure.Primitives
{
    /// <summary>Tells the stores that depend on a data store that its contents changed; it carries no data.</summary>
    internal struct InvalidatedArgs
    {
    }
}
