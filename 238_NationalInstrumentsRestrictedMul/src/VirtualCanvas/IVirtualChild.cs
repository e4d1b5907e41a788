using System;
using System.Windows;

namespace NationalInstruments.Restricted.MultirateDiagram.VirtualCanvas
{
    /// <summary>
    /// Visual comes from CreateVisual and is released by DisposeVisual. Bounds use the 0..1 range,
    /// so Rect(0.5, 0, 0.5, 1) spans the right half of it.
    /// </summary>
    public interface IVirtualChild
    {
        #region Properties and Events

        /// <summary>
        /// The bounds of the child, in the 0..1 coordinate system.
        /// </summary>
        Rect Bounds { get; }

        /// <summary>
        /// This event must be fired if the <see cref="Bounds"/> of the child change.
        /// </summary>
        event EventHandler BoundsChanged;

        /// <summary>
        /// The visual element created by <see cref="IVirtualChild.CreateVisual"/>.
        /// </summary>
        System.Windows.UIElement Visual { get; }

        #endregion

        #region Public methods

        /// <summary>
        /// Create visual instance for this child.
        /// </summary>
        /// <param name="parent">The visual parent of the new visual child.</param>
        /// <returns>A new visual child.</returns>
        UIElement CreateVisual(NationalInstruments.Design.VirtualCanvas parent);

        /// <summary>
        /// Dispose the <see cref="Visual"/>.
        /// </summary>
        void DisposeVisual();

        #endregion
    }
}
