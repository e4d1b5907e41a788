namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies whether unread samples in the buffer may be overwritten.
    /// </summary>
    internal enum OverwriteMode
    {
        /// <summary>
        /// The two codes are far apart and neither is zero, so default(OverwriteMode) is not a
        /// valid setting.
        /// </summary>
        OverwriteUnreadSamples = 10252,
        DoNotOverwriteUnreadSamples = 10159
    }
}
