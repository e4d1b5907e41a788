using System.Windows;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Specifies the directions a graph supports for a scale of a graph.
    /// </summary>
    public enum CrosshairStyle
    {
        /// <summary>
        /// Both the crosshair styles of the graph are supported.
        /// </summary>
        Both = 0, 

        /// <summary>
        /// Only the vertical crosshair style of the graph is supported.
        /// </summary>
        Vertical = 1, 

        /// <summary>
        /// Only the horizontal crosshair style of the graph is supported.
        /// </summary>
        Horizontal = 2, 

        /// <summary>
        /// None of the crosshair styles of the graph are supported.
        /// </summary>
        None = 3, 

        /// <summary>
        /// The association is not defined.
        /// </summary>
        NotDefined = 4, 
    }
}
