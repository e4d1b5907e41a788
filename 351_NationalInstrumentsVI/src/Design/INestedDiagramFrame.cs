using System.Windows;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A frame that holds a nested diagram.
    /// </summary>
    public interface INestedDiagramFrame
    {
        /// <summary>
        /// Gets the nested diagram of this frame.
        /// </summary>
        NestedDiagram Diagram { get; }

        /// <summary>
        /// Sets the new bounds of the frame.
        /// </summary>
        void SetNewRect(Rect r);
    }
}
