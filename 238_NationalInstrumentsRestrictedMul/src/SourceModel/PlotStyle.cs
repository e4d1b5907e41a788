/*
 * Lists plot styles: Cartesian, or complex data as constellation, polar, real-imaginary or
 * phase-magnitude.
 */
namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    public enum PlotStyle
    {
        Cartesian,
        ComplexConstellation,
        ComplexPolar,
        ComplexRealImaginary,
        ComplexPhaseMagnitude
    }
}
