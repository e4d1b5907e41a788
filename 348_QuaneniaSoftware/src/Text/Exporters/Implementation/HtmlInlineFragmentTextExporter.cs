namespace QuaneniaSoftware.Text.Exporters.Implementation
{
    /// <summary>
    /// Represents an inline fragment HTML exporter.
    /// </summary>
    internal class HtmlInlineFragmentTextExporter : HtmlTextExporterBase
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
            // Only the spans and escaped text are produced, without html, head or body wrappers.
            // The clipboard exporter builds on this output.
            get { return true; }
        }

        /// <summary>
        /// Gets whether CSS classes should be used for formatting instead of configured HTML elements.
        /// </summary>
        protected override bool UseCssClasses
        {
            get { return false; }
        }

        #endregion
    }
}
