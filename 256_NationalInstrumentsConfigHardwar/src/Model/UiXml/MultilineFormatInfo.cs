namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Plain text formatting for properties shown with multiline templates.
    /// </summary>
    internal class MultilineFormatInfo : FormatInfo
    {
        private MultilineFormatInfo()
        {
        }

        /// <summary>
        /// Singleton instance since this class is pretty trivial and simple.
        /// </summary>
        public static readonly MultilineFormatInfo Instance = new MultilineFormatInfo();


        /// <summary>
        /// Gets a value indicating whether [defines readonly format].
        /// </summary>
        /// <value><c>true</c> if [defines readonly format]; otherwise, <c>false</c>.</value>
        public override bool DefinesReadonlyFormat
        {
            // False, so readonly display falls back to the default readonly template.
            get { return false; }
        }
        /// <summary>
        /// Gets the template prefix.
        /// </summary>
        /// <value>The template prefix.</value>
        public override string TemplatePrefix
        {
            // Selects templates named with the Multiline prefix.
            get { return "Multiline"; }
        }

        /// <summary>
        /// Formats the value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="isReadonly">if set to <c>true</c> [is readonly].</param>
        /// <returns></returns>
        public override string FormatValue(object value, bool isReadonly)
        {
            if (value != null)
            {
                return value.ToString();
            }
            // Null shows as empty text and does not throw.
            return string.Empty;
        }
    }
}
