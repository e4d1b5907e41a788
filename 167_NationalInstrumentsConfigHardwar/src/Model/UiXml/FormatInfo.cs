namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Describes how the value of a property is turned into text for the UI.
    /// </summary>
    public abstract class FormatInfo
    {
        /// <summary>
        /// Gets whether this format defines how a read-only value is displayed.
        /// </summary>
        public abstract bool DefinesReadonlyFormat { get; }

        /// <summary>
        /// Gets the prefix of the template used to display the formatted value.
        /// </summary>
        public abstract string TemplatePrefix { get; }

        /// <summary>
        /// Turns a value into its display text.
        /// </summary>
        /// <param name="value">The value to format</param>
        /// <returns>The formatted text</returns>
        public abstract string FormatValue(object value);
    }
}
