namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// A wrapper of a selector item (enum, ring, combo box item) whose display value pairs the items of both sides.
    /// </summary>
    public interface IDisplayValueElement
    {
        /// <summary>The wrapper itself.</summary>
        NationalInstruments.Comparison.CompareEngine.ElementWrappers.ElementWrapper Wrapper { get; }

        /// <summary>The item's display value.</summary>
        string DisplayValue { get; }
    }
}
