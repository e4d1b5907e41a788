namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// Event type strings, used to pass to Javascript.
    /// </summary>
    public enum SlideViewChangedType
    {
        /// <summary>
        /// None, should always result in slide refresh.
        /// </summary>
        None = 0,

        /// <summary>
        /// The slide properties changed.
        /// </summary>
        SlideProperties = 1,

        /// <summary>
        /// The layout template changed.
        /// </summary>
        Layout = 2,

        /// <summary>
        /// View's Simple Data is changed.
        /// </summary>
        SimpleData = 3
    }
}
