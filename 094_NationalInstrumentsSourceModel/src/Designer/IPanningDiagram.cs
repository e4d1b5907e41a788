using System.Windows;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Used by the panning diagram class to get the correct dimensions of the bounding rectangle in the diagram's coordinate system.    
    /// </summary>
    public interface IPanningDiagram
    {
        /// <summary>
        /// Gets the bounding rectangle of this diagram.
        /// </summary>        
        Rect ModelBoundingRect { get; }
    }
}
