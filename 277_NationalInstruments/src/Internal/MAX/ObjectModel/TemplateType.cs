namespace NationalInstruments.Internal.MAX.ObjectModel
{
    /// <summary>
    /// Since I can't control the order of the templates in XAML, each one has an explicit index here.
    /// </summary>
    /// <remarks>Public for testing purposes.</remarks>
    public enum TemplateType
    {
        /// <summary>
        /// The template for showing boolean properties.
        /// </summary>
        BoolRow = 0,

        /// <summary>
        /// The template for showing simple strings.
        /// </summary>
        DefaultRow = 1,

        /// <summary>
        /// The template for showing a combobox.
        /// </summary>
        ChoiceRow = 2,

        /// <summary>
        /// The template for showing strings longer than 50 chars.
        /// </summary>
        MultilineRow = 3,

        /// <summary>
        /// The template for showing IPAddresses.
        /// </summary>
        IPAddressRow = 4,

        /// <summary>
        /// The template for showing integers.
        /// </summary>
        DefaultIntegerRow = 5,

        /// <summary>
        /// The template for showing unsigned integers.
        /// </summary>
        DefaultUnsignedIntegerRow = 6,

        /// <summary>
        /// The template for showing doubles.
        /// </summary>
        DefaultDoubleRow = 7,

        /// <summary>
        /// The template for showing numeric ranges.
        /// </summary>
        NumericRangeRow = 8,

        /// <summary>
        /// The template for showing dates and times.
        /// </summary>
        DateTimeRow = 9,
    }
}
