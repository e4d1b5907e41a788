using NationalInstruments.Core;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Handles changes to visual bounds.
    /// </summary>
    internal interface IVisualBoundsChangeHandler
    {
        /// <summary>
        /// Called when the visual bounds have changed.
        /// </summary>
        void OnVisualBoundsChanged(SMSize newSize);
    }
}
