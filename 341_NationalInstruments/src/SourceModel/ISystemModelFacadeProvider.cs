namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Provides access to a system model facade.
    /// </summary>
    internal interface ISystemModelFacadeProvider<out T> where T : class, ISystemFacade
    {
        /// <summary>
        /// Gets the system model facade.
        /// </summary>
        T SystemModelFacade { get; }
    }
}
