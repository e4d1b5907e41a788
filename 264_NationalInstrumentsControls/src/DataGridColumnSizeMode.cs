// Written new: declared nowhere in the tree; the data grid models (362) persist it as their ColumnSizeMode, the
// grid's designer commands and width editor (362) and the HTML grid (219) name it, and this part's strings name its
// three values (stretch none, a single or all columns).
namespace NationalInstruments.Controls
{
    /// <summary>
    /// How a data grid's columns stretch to the grid's width: none of them, a single one, or all of them.
    /// </summary>
    public enum DataGridColumnSizeMode
    {
        /// <summary>No column stretches: each keeps its fixed width.</summary>
        None,

        /// <summary>One column stretches to fill the width the others leave.</summary>
        Single,

        /// <summary>All columns stretch, sharing the grid's width in proportion.</summary>
        All,

        /// <summary>The columns size themselves (219's HTML data grid, the only mode it shows).</summary>
        Automatic,

        /// <summary>The other name of <see cref="None"/> (the width editor's: fixed-size columns).</summary>
        FixedSizeColumns = None,

        /// <summary>The other name of <see cref="Single"/> (the width editor's: one column fits the rest).</summary>
        FitOneColumn = Single,

        /// <summary>The other name of <see cref="Single"/> (the grid view model's: pixel widths, one star column).</summary>
        SizeToCells = Single,

        /// <summary>The other name of <see cref="All"/> (the width editor's: the width is distributed).</summary>
        Distributed = All,

        /// <summary>The other name of <see cref="All"/> (the grid view model's: every column a star width).</summary>
        SizeToControl = All
    }
}
