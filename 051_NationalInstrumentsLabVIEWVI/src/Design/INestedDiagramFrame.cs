using System.Windows;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel;

namespace NationalInstruments.LabVIEW.VI.Design
{
    /// <summary>
    /// Interface defining a modeling element that has a boundary - the nested diagram frame it represents.
    /// </summary>
    public interface INestedDiagramFrame
    {
        /// <summary>
        /// Nested diagram this element represents.
        /// </summary>
        NestedDiagram Diagram { get; }
        
        /// <summary>
        /// Set a new boundry rect for this element.
        /// </summary>
        /// <param name="r">new rect.</param> 
        void SetNewRect(Rect r);
    }
}
