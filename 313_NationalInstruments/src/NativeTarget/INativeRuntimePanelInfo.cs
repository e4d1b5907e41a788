namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Information about a front panel hosted by the native runtime.
    /// </summary>
    public interface INativeRuntimePanelInfo
    {
        /// <summary>
        /// The front panel content as xml.
        /// </summary>
        string FrontPanelXml { get; }

        /// <summary>
        /// The runtime identity of the panel.
        /// </summary>
        string RuntimeIdentity { get; }
    }
}
