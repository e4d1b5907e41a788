namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// Model change types, used to pass to Javascript.
    /// </summary>
    public enum SlideModelChangedType
    {
        /// <summary>
        /// None, should always result in slide refresh.
        /// </summary>
        None = 0,

        /// <summary>
        /// A child slide changed.
        /// </summary>
        ChildSlide = 1,

        /// <summary>
        /// The slide properties changed.
        /// </summary>
        SlideProperties = 2,

        /// <summary>
        /// The layout template changed.
        /// </summary>
        Layout = 3,

        /// <summary>
        /// Simple Data's model changed.
        /// </summary>
        SimpleData = 4
    }
}
