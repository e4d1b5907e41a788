namespace NationalInstruments.Skyline.Salt.Core
{
    /// <summary>
    /// Defines how properties are applied when they are updated.
    /// </summary>
    public enum PropertiesUpdateOption
    {
        /// <summary>
        /// Update merges the given properties into the existing ones.
        /// </summary>
        Update = 0,
        /// <summary>
        /// Override replaces the whole existing set of properties.
        /// </summary>
        Override = 1,
    }
}
