namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// The direction in which a property symbol binding updates.
    /// </summary>
    public enum PropertySymbolBindingMode
    {
        /// <summary>
        /// Updates in one direction.
        /// </summary>
        OneWay = 0,
        /// <summary>
        /// Updates in both directions.
        /// </summary>
        TwoWay = 1,
    }
}
