/*
 * Two coordinate systems: circular (zero, the default) or hyperbolic.
 */
namespace NationalInstruments.Dfir.Transforms
{
    public enum Coordinate
    {
        Circular = 0,
        Hyperbolic = 1,
    }
}
