using System;
using System.Windows;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Describes whether the grid lines are visible
    /// </summary>
    [Flags]
    internal enum GridLinesVisibilityModes
    {
        /// <summary>
        /// None of the grid lines are displayed
        /// </summary>
        None =          0x0,

        /// <summary>
        /// The horizontal grid lines are displayed.
        /// </summary>
        Horizontal =    0x1,

        /// <summary>
        /// The vertical grid lines are displayed.
        /// </summary>
        Vertical =      0x2,

        /// <summary>
        /// All grid lines are displayed
        /// </summary>
        All =           Horizontal | Vertical,
    }
}
