namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// MemberContentType.
    /// </summary>
    public enum MemberContentType
    {
        /// <summary>
        /// Content that backs a component.
        /// </summary>
        Component,

        /// <summary>
        /// Content that backs a conversion.
        /// </summary>
        Conversion,

        /// <summary>
        /// Content that backs a EULA.
        /// </summary>
        Eula,

        /// <summary>
        /// Content that backs a palette.
        /// </summary>
        Palette,

        /// <summary>
        /// Content that backs a support file.
        /// </summary>
        SupportFile,

        /// <summary>
        /// Content that backs a creation license.
        /// </summary>
        License,

        /// <summary>
        /// No content type chosen (an add-dialog item that has none).
        /// </summary>
        None
    }
}
