namespace QuaneniaSoftware.Text.Exporters.Implementation
{
    /// <summary>
    /// Represents a class-based HTML exporter.
    /// </summary>
    internal class HtmlClassBasedTextExporter : HtmlTextExporterBase
    {
        #region Properties

        /// <summary>
        /// Gets a value representing the data format the exporter is capable of exporting.
        /// </summary>
        /// <value>The default value is the "HTML" value.</value>
        public override string DataFormat
        {
            get { return "HTML"; }
        }

        /// <summary>
        /// Gets whether the output should be an HTML fragment.
        /// </summary>
        protected override bool IsFragment
        {
            get { return false; }
        }

        /// <summary>
        /// Gets whether CSS classes should be used for formatting instead of configured HTML elements.
        /// </summary>
        protected override bool UseCssClasses
        {
            // Spans reference class names. Their definitions go into a style block in the head,
            // which is only written for full pages.
            get { return true; }
        }

        #endregion
    }
}
