namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Delegate for queries about whether an envoy <paramref name="currentEnvoySpecAndQName">currentEnvoy</paramref> needs to be notified when a dependency <paramref name="dependentEnvoySpecAndQName">dependentEnvoy</paramref> has changes.
    /// </summary>
    /// <param name="currentEnvoySpecAndQName">The envoy with the dependency on another envoy whose absence is the source of the message.</param>
    /// <param name="dependentEnvoySpecAndQName">The envoy upon which the <paramref name="currentEnvoySpecAndQName">current envoy</paramref> depends.</param>
    public delegate bool NeedsToBeNotified(SpecAndQName currentEnvoySpecAndQName, SpecAndQName dependentEnvoySpecAndQName);
}
