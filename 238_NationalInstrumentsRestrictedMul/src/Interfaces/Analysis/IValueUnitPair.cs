namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis
{
    /// <summary>
    /// Generic value and unit pair look the consumer to define value and unit pairs
    /// without assuming a particular implementation of the value or unit types.
    /// </summary>
    /// <typeparam name="TValue">Arbitrary value type</typeparam>
    /// <typeparam name="TUnits">Arbitrary value unit type</typeparam>
    public interface IValueUnitPair<TValue, TUnits>
    {
        /// <summary>
        /// Units and Value are set independently; nothing here converts Value when Units change.
        /// </summary>
        TUnits Units { get; set; }

        TValue Value { get; set; }
    }
}
