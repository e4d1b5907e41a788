using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Defines information related to drawing a drop shadow
    /// </summary>
    public interface ISupportDropShadow
    {
        /// <summary>
        /// Get the width of the DropShadow
        /// </summary>
        /// <param name="zoomLevel">Zoom level of the diagram</param>
        Thickness GetDropShadowMargin(double zoomLevel);

        /// <summary>
        /// Get the NineGridData that is used to draw this drop shadow
        /// </summary>
        NineGridData DropShadowData { get; }

        /// <summary>
        /// Gets if a DropShadow should be shown
        /// </summary>
        bool ShowDropShadow { get; }
    }
}
