using System.Collections.Generic;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A control whose rows can be selected by index (the data grid, the list box).
    /// </summary>
    public interface IRowControl
    {
        /// <summary>Gets or sets the indices of the selected rows.</summary>
        IList<int> SelectedIndices { get; set; }
    }
}
