namespace NationalInstruments.SourceModel.Envoys
{
    // Written new (no part declares it): the interface the MEF caches list among the provided interfaces of
    // service factories marked [BindOnTargeted].

    /// <summary>
    /// Marks the services of a factory that bind as soon as their envoy is targeted.
    /// </summary>
    public interface IBindOnTargetedService
    {
    }
}
