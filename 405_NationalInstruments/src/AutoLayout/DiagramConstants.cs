using System;
using NationalInstruments.Core;

namespace NationalInstruments.AutoLayout
{
    /// <summary>
    /// Grid arithmetic of the diagrams the layouters work on.
    /// </summary>
    public static class DiagramConstants
    {
        /// <summary>
        /// Rounds <paramref name="value"/> up to the next multiple of <paramref name="gridSize"/> (a grid of one or
        /// less leaves it as it is).
        /// </summary>
        public static float CeilToGrid(float value, int gridSize)
        {
            if (gridSize <= 1)
            {
                return value;
            }
            return (float)(Math.Ceiling(value / gridSize) * gridSize);
        }

        /// <summary>
        /// Rounds <paramref name="value"/> to the nearest multiple of <paramref name="gridSize"/>.
        /// </summary>
        public static float RoundToGrid(float value, int gridSize)
        {
            if (gridSize <= 1)
            {
                return value;
            }
            return (float)(Math.Round(value / gridSize, MidpointRounding.AwayFromZero) * gridSize);
        }

        /// <summary>
        /// Moves <paramref name="bounds"/> to the nearest grid point; the size stays.
        /// </summary>
        public static SMRect CoerceToGrid(SMRect bounds, int gridSize)
        {
            return new SMRect(RoundToGrid(bounds.X, gridSize), RoundToGrid(bounds.Y, gridSize), bounds.Width, bounds.Height);
        }
    }
}
