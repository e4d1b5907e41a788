namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// This interface declares a provider for a <see cref="ComponentConfiguration"/> extension
    /// and is created when a <see cref="IComponentSubtype"/> declares this interface for its constructor.
    /// </summary>
    public interface IProvideComponentProperties
    {
        /// <summary>
        /// Gets a value indicating whether this instance is storable.
        /// </summary>
        bool IsPersisted { get; }
    }
}
