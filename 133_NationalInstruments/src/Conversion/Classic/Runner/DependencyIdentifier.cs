namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// Abstract base class for any identifier that can be used to dedup mapping dependencies
    /// e.g., an envoy, a type system unique key, or a source mapping.
    ///
    /// We need to do this dedup step because we should at most have one node per
    /// dependency target so we can properly group and batch notifications that
    /// we get.
    /// </summary>
    public abstract class DependencyIdentifier
    {
    }
}
