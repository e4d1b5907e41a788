namespace QuaneniaSoftware.Text.Exporters.Implementation
{
    /// <summary>
    /// Represents an inline HTML exporter.
    /// </summary>
    internal class HtmlInlineTextExporter : HtmlTextExporterBase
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
            // This produces a full page in which every span carries its own style attribute, with
            // no style block.
            get { return false; }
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
