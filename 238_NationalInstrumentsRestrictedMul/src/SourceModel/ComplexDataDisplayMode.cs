/*
 * Lists the views for complex data: constellation, real/imaginary, magnitude-phase in radians or
 * in degrees, and polar.
 */
namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    public enum ComplexDataDisplayMode
    {
        ConstellationPlot,
        RealImaginary,
        MagnitudePhaseRadians,
        MagnitudePhaseDegrees,
        PolarPlot
    }
}
