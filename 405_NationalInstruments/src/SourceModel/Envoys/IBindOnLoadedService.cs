namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The contract of an envoy service that binds when its envoy's definition loads (the MEF caches name it as a provided
    /// interface); 351's rcx file service asks for it so that those services are bound before it tells them the definition loaded.
    /// </summary>
    public interface IBindOnLoadedService
    {
    }

    /// <summary>
    /// The contract of an envoy service that binds when its envoy resolves; asked for as <see cref="IBindOnLoadedService"/> is.
    /// </summary>
    public interface IBindOnResolveService
    {
    }
}
