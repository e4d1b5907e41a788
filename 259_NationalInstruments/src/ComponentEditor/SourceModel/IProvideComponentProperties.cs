namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Provides the properties of a component subtype.
    /// </summary>
    public interface IProvideComponentProperties
    {
        /// <summary>
        /// Gets a value indicating whether the properties are persisted.
        /// </summary>
        bool IsPersisted { get; }
    }
}
