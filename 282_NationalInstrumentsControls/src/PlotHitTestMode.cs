// Written new: declared nowhere in the tree; the graph hit test uses DataValuesOnly, the writable graph Accurate.

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Specifies what a plot hit test finds.
    /// </summary>
    public enum PlotHitTestMode
    {
        Accurate,
        DataValuesOnly
    }
}
