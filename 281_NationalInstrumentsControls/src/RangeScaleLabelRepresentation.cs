namespace NationalInstruments.Controls
{
    /// <summary>
    /// Defines how labels are displayed.
    /// </summary>
    public enum RangeScaleLabelRepresentation
    {
        /// <summary>
        /// Displays decimal numbers including digits beyond the decimal point.
        /// </summary>
        FloatingPoint = 0,
        
        /// <summary>
        /// Rounds decimal numbers and shows only integer values.
        /// </summary>
        IntegerOnly = 1
    }
}
