using System;
using System.Windows;
using NationalInstruments.Core;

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

        /// <summary>Gets whether elements snap to the grid, for an element of the surface (inherited from above it).</summary>
        public static bool GetSnapToGrid(this DependencyObject source)
        {
            return (bool)source.GetValue(SnapToGridProperty);
        }

        /// <summary>
        /// Rounds the point to a point on the snapped grid provided (the older generation's rounding, 094's
        /// DesignerSurfaceProperties, as written).
        /// </summary>
        /// <param name="reference">The object used to determine what size grid to use.</param>
        /// <param name="point">The location to round.</param>
        /// <param name="gridMultiple">The multiple of grid distance desired. A value of 1 will snap to the grid, a
        /// value of 2 will snap to even grid lines, etc</param>
        /// <returns>The rounded point.</returns>
        public static Point RoundToGrid(this DependencyObject reference, Point point, int gridMultiple = 1)
        {
            double x = point.X;
            double y = point.Y;
            RoundToGridCore(reference, gridMultiple, ref x, ref y, false);
            return new Point(x, y);
        }

        /// <summary>Rounds a point to the grid of the surface a view stands on (267's text-code node sizes itself to its
        /// text so): <see cref="RoundToGrid(DependencyObject, Point, int)"/> for a platform visual.</summary>
        /// <param name="reference">The view whose surface's grid is used.</param>
        /// <param name="point">The location to round.</param>
        /// <param name="gridMultiple">The multiple of grid distance desired.</param>
        /// <returns>The rounded point.</returns>
        public static SMPoint RoundToGrid(this PlatformVisual reference, SMPoint point, int gridMultiple = 1)
        {
            return RoundToGrid((DependencyObject)reference, (Point)point, gridMultiple);
        }

        /// <summary>
        /// Sizes are passed with doPointFourNine true and points with false. Sizes get a 0.49 bias
        /// away from zero, so a size rounds up to the next grid multiple unless it is within 0.01
        /// of the lower one. A point at 23 on a grid of 10 gives 2.3, which rounds to 2, so 20.
        /// </summary>
        private static void RoundToGridCore(DependencyObject reference, int gridMultiple, ref double x, ref double y, bool doPointFourNine)
        {
            // When snapping to grid is off for the reference, x and y are returned unchanged
            // whatever gridMultiple is.
            if (GetSnapToGrid(reference))
            {
                double doublePointFourNine = doPointFourNine ? 0.49 : 0.0;   // Resolve roundoff issue.
                // The grid size is inherited from the tree above the reference.
                Size gridSize = GetSnapToGridSize(reference);
                // Zero is left as is. gridMultiple and the grid size must be nonzero.
                if (x != 0)
                {
                    double gridX = gridSize.Width * gridMultiple;
                    if (x < 0)
                    {
                        // The bias is subtracted for negative values so rounding is symmetric about zero.
                        x = gridX * Math.Round((x / gridX) - doublePointFourNine);
                    }
                    else
                    {
                        x = gridX * Math.Round((x / gridX) + doublePointFourNine);
                    }
                }

                if (y != 0)
                {
                    double gridY = gridSize.Height * gridMultiple;
                    if (y < 0)
                    {
                        y = gridY * Math.Round((y / gridY) - doublePointFourNine);
                    }
                    else
                    {
                        y = gridY * Math.Round((y / gridY) + doublePointFourNine);
                    }
                }
            }
        }
    }
}
