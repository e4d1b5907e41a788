// Written new: declared nowhere in the tree; the members are the ones the graphs and their scroll-bar helpers use.

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Specifies when a graph's scroll bar is shown.
    /// </summary>
    public enum GraphScrollBarVisibility
    {
        Auto,
        Visible,
        Hidden,
        Never
    }
}
