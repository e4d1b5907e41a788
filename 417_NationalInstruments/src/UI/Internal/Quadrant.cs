/*
 * Defines four internal quadrant values with consecutive underlying integers.
 */
namespace NationalInstruments.UI.Internal
{
    /// <summary>
    /// Each member's underlying value is one less than its name, 0 through 3.
    /// </summary>
    internal enum Quadrant { One = 0, Two = 1, Three = 2, Four = 3 };
}
