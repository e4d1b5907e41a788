using System;

namespace NationalInstruments.Design
{
    /// <summary>Snapping a movement to the designer's grid.</summary>
    public static partial class DesignerSurfaceProperties
    {
        /// <summary>Gets the movement along one axis that brings an edge at <paramref name="position"/> to the grid line
        /// nearest to where <paramref name="delta"/> would take it (the movement unchanged for no grid).</summary>
        /// <param name="position">The edge's position now.</param>
        /// <param name="delta">The movement asked for.</param>
        /// <param name="gridSize">The grid's spacing along the axis.</param>
        /// <returns>The movement to make.</returns>
        public static float CoerceDeltaToGrid(float position, float delta, float gridSize)
        {
            if (gridSize <= 0 || float.IsNaN(gridSize))
            {
                return delta;
            }
            var target = (float)Math.Round((position + delta) / gridSize) * gridSize;
            return target - position;
        }
    }
}
