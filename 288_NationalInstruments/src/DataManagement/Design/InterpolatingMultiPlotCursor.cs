using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Class to extend the MultiPlotCursor to include a drag MultiPlotCursor method (like the waveform interpolating cursor)
    /// </summary>
    public class InterpolatingMultiPlotCursor : MultiPlotCursor
    {
        private double _mouseY = double.NaN;

        internal void SetScreenPositionIncludeY(Point screenPosition)
        {
            // _mouseY holds the relative Y only while SetScreenPosition runs, then goes back to
            // NaN so later moves carry no stale Y.
            _mouseY = GraphParent.ScreenToRelative(screenPosition).Y;
            SetScreenPosition(screenPosition);
            _mouseY = double.NaN;
        }
    }
}
