namespace NationalInstruments.Core
{
    /// <summary>
    /// Describes the active StretchDirection of the image
    /// </summary>
    public enum SMStretchDirection
    {
        /// <summary>
        /// Image <see cref="SMStretch">Stretching</see> is limited to a maximum size
        /// </summary>
        UpOnly,
        /// <summary>
        /// Image <see cref="SMStretch">Stretching</see> is limited to a minimum size
        /// </summary>
        DownOnly,
        /// <summary>
        /// No stretching limitation
        /// </summary>
        Both
    }
}
