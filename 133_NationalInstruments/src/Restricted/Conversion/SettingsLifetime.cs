namespace NationalInstruments.Restricted.Conversion
{
    /// <summary>
    /// How long settings are kept.
    /// </summary>
    internal enum SettingsLifetime
    {
        /// <summary>
        /// The settings persist across sessions.
        /// </summary>
        PersistAcrossSessions,

        /// <summary>
        /// The settings are not persisted.
        /// </summary>
        DoNotPersist
    }
}
