using System;
using System.Windows;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// The table settings that a designer sets on a tabular control.
    /// </summary>
    public interface ITabularControl
    {
        /// <summary>Occurs when the control has finished rendering its cells.</summary>
        event EventHandler RenderCompleted;

        /// <summary>Gets or sets whether the user can sort the columns.</summary>
        bool CanUserSortColumns { get; set; }

        /// <summary>Gets or sets the visibility of the column headers.</summary>
        Visibility ColumnHeaderVisibility { get; set; }

        /// <summary>Gets or sets the visibility of the row headers.</summary>
        Visibility RowHeaderVisibility { get; set; }

        /// <summary>Gets or sets the visibility of the horizontal grid lines.</summary>
        Visibility HorizontalGridLineVisibility { get; set; }

        /// <summary>Gets or sets the visibility of the vertical grid lines.</summary>
        Visibility VerticalGridLineVisibility { get; set; }

        /// <summary>Gets or sets the width of the row headers.</summary>
        double RowHeaderWidth { get; set; }

        /// <summary>Gets or sets the height of the rows.</summary>
        double RowHeight { get; set; }

        /// <summary>Clears the cached cells so that they are created again.</summary>
        void ClearVirtualizationCache();

        /// <summary>
        /// Gets or sets the top-left cell of the viewport (where the control is scrolled to).
        /// </summary>
        NationalInstruments.Controls.Primitives.Tables.TableIndex ViewportIndex { get; set; }
    }
}
