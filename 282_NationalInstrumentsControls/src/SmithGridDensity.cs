// Written new: declared nowhere in the tree; the members are the ones the Smith chart uses.

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Specifies how dense the grid lines of a Smith chart are.
    /// </summary>
    public enum SmithGridDensity
    {
        Low,
        Medium,
        High
    }
}
