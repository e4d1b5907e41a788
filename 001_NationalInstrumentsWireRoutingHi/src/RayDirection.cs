/*
 * Declares four ray directions, listed counterclockwise from Right, plus a trailing Invalid
 * member.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace NationalInstruments.WireRouting.HighTowerRouting
{
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal enum RayDirection
    {
        Right,

        Up,

        Left,

        Down,

        /// <summary>
        /// Invalid comes after the four directions, so it takes the value 4.
        /// </summary>
        Invalid
    }
}
