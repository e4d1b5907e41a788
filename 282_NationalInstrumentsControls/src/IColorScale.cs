// Written new: declared nowhere in the tree; ColorScaleBase implements it; the intensity graph and renderers read a color scale through it.
using System.Windows.Media;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A scale that maps values to colors.
    /// </summary>
    public interface IColorScale : IScale
    {
        ColorRamp ColorRamp { get; }
        RangeAdjuster Adjuster { get; }
        ColorScaleMarkerCollection Markers { get; }
        Color RelativeValueToColor(double relativeValue);
    }
}
