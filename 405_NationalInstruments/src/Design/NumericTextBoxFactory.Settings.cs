namespace NationalInstruments.Design
{
    // Written new: the settings 309's literal commands and 362's numeric, graph scale, table and data grid commands give
    // the numeric text boxes of their commands.
    public partial class NumericTextBoxFactory
    {
        /// <summary>
        /// Gets or sets whether the boxes accept an undefined value (a numeric control's default value box).
        /// </summary>
        public bool AllowUndefinedValues { get; set; }

        /// <summary>
        /// Gets or sets whether the boxes take their range from their command each time it is asked whether it can run
        /// (a digit count's range depends on the selected format) instead of a fixed <see cref="Range"/>.
        /// </summary>
        public bool UseDynamicRange { get; set; }
    }
}
