using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>
    /// Provides how the cells of a table are rendered: row backgrounds and grid lines.
    /// </summary>
    public interface ITabularRenderOptionsProvider
    {
        /// <summary>Gets the backgrounds that the rows take in turn, or null.</summary>
        IEnumerable<Brush> AlternatingRowBackgrounds { get; }

        /// <summary>Gets the brush of the horizontal grid lines.</summary>
        Brush HorizontalGridLineStroke { get; }

        /// <summary>Gets the brush of the vertical grid lines.</summary>
        Brush VerticalGridLineStroke { get; }

        /// <summary>Gets the visibility of the horizontal grid lines.</summary>
        Visibility HorizontalGridLineVisibility { get; }

        /// <summary>Gets the visibility of the vertical grid lines.</summary>
        Visibility VerticalGridLineVisibility { get; }
    }
}
