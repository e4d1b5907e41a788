using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Provides a mechanism for placing visual markers along a numeric scale with radial orientation/presentation.
    /// </summary>
    public interface IRadialNumericPointerControl : INumericPointerControl
    {
        /// <summary>
        /// Gets or sets the measure of the portion of the circle that the <see cref="Scale"/> occupies.
        /// </summary>
        /// <value>The sweep angle that defines the <see cref="Scale"/></value>
        ArcSweep ScaleArc { get; set; }
    }
}
