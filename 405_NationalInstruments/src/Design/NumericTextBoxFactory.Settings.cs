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

        // Written new: the settings 361's and 371's error numeric text boxes give (a frozen formatter of the configuration
        // pane's numbers, no infinity, a width, a coercion mode).

        /// <summary>Gets or sets whether the boxes accept a typed infinity.</summary>
        public bool AllowsInfinity { get; set; } = true;

        /// <summary>Gets or sets the formatter of the boxes' text, or null to show the value as it is.</summary>
        public NationalInstruments.Controls.ValueFormatter ValueFormatter { get; set; }

        /// <summary>Gets or sets the width of the boxes; <see cref="double.NaN"/> sizes them to their text.</summary>
        public double Width { get; set; } = double.NaN;

        /// <summary>Gets or sets how the values are coerced, or null for none.</summary>
        public NationalInstruments.Controls.NumericCoercionMode CoercionMode { get; set; }
    }
}
