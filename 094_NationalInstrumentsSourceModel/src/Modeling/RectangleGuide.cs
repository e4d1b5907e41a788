using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// The sides of a rectangle a border node may dock on.
    /// </summary>
    [Flags]
    public enum RectangleSides
    {
        /// <summary>No side.</summary>
        None = 0,
        /// <summary>The left side.</summary>
        Left = 1,
        /// <summary>The top side.</summary>
        Top = 2,
        /// <summary>The right side.</summary>
        Right = 4,
        /// <summary>The bottom side.</summary>
        Bottom = 8,
        /// <summary>All four sides.</summary>
        All = Left | Top | Right | Bottom
    }

    /// <summary>
    /// A border node guide that keeps a border node on the allowed sides of a rectangle (a structure's frame or
    /// part of it), inside the rectangle's border, away from the bounds of the other border nodes.
    /// </summary>
    /// <remarks>
    /// Written new: the VI model's structures (050's case structure and flat sequence) return it from
    /// <c>GetGuide</c>, and no part declares it. A border node docked on a side straddles the border as on
    /// <see cref="Structure"/>'s own edge guide. Given a docking other than <see cref="BorderNodeDocking.None"/>,
    /// the guide keeps that docking and holds the node inside the rectangle (a flat sequence's tunnel in the gap
    /// between two frames).
    /// </remarks>
    public class RectangleGuide : IBorderNodeGuide
    {
        private readonly Rect _rect;
        private readonly RectangleSides _sides;
        private readonly BorderNodeDocking _docking;
        private readonly Thickness _border;
        private readonly List<Rect> _avoidRects;

        /// <summary>Initializes a new instance.</summary>
        /// <param name="rect">The rectangle, in the structure's coordinates.</param>
        /// <param name="sides">The sides the border node may dock on.</param>
        /// <param name="docking">The docking to keep, or <see cref="BorderNodeDocking.None"/> to take the nearest allowed side.</param>
        /// <param name="border">The rectangle's border, which a docked node straddles.</param>
        /// <param name="avoidRects">The bounds of the other border nodes.</param>
        public RectangleGuide(Rect rect, RectangleSides sides, BorderNodeDocking docking, Thickness border, IEnumerable<Rect> avoidRects)
        {
            _rect = rect;
            _sides = sides;
            _docking = docking;
            _border = border;
            _avoidRects = avoidRects != null ? avoidRects.ToList() : new List<Rect>();
        }

        /// <inheritdoc/>
        public BorderNodeGeometry ConstrainBounds(BorderNodeGeometry geometry)
        {
            BorderNodeDocking docking = _docking != BorderNodeDocking.None ? _docking : NearestSide(geometry.Bounds);
            Rect bounds = EnforceDocking(new BorderNodeGeometry(geometry.Bounds, docking));
            return new BorderNodeGeometry(AvoidOthers(bounds, docking), docking);
        }

        /// <inheritdoc/>
        public Rect EnforceDocking(BorderNodeGeometry geometry)
        {
            Rect bounds = geometry.Bounds;
            switch (geometry.Docking)
            {
                case BorderNodeDocking.Left:
                    bounds.X = _rect.Left + _border.Left - bounds.Width;
                    bounds.Y = ClampVertical(bounds);
                    break;
                case BorderNodeDocking.Right:
                    bounds.X = _rect.Right - _border.Right;
                    bounds.Y = ClampVertical(bounds);
                    break;
                case BorderNodeDocking.Top:
                    bounds.Y = _rect.Top + _border.Top - bounds.Height;
                    bounds.X = ClampHorizontal(bounds);
                    break;
                case BorderNodeDocking.Bottom:
                    bounds.Y = _rect.Bottom - _border.Bottom;
                    bounds.X = ClampHorizontal(bounds);
                    break;
                case BorderNodeDocking.None:
                    break;
                default:
                    // A docking of the guide's own (a splitter): the node stays inside the rectangle.
                    bounds.X = Clamp(bounds.X, _rect.Left, _rect.Right - bounds.Width);
                    bounds.Y = ClampVertical(bounds);
                    break;
            }
            return bounds;
        }

        private BorderNodeDocking NearestSide(Rect bounds)
        {
            var center = new Point(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);
            var candidates = new List<KeyValuePair<BorderNodeDocking, double>>();
            if ((_sides & RectangleSides.Left) != 0)
            {
                candidates.Add(new KeyValuePair<BorderNodeDocking, double>(BorderNodeDocking.Left, Math.Abs(center.X - _rect.Left)));
            }
            if ((_sides & RectangleSides.Right) != 0)
            {
                candidates.Add(new KeyValuePair<BorderNodeDocking, double>(BorderNodeDocking.Right, Math.Abs(center.X - _rect.Right)));
            }
            if ((_sides & RectangleSides.Top) != 0)
            {
                candidates.Add(new KeyValuePair<BorderNodeDocking, double>(BorderNodeDocking.Top, Math.Abs(center.Y - _rect.Top)));
            }
            if ((_sides & RectangleSides.Bottom) != 0)
            {
                candidates.Add(new KeyValuePair<BorderNodeDocking, double>(BorderNodeDocking.Bottom, Math.Abs(center.Y - _rect.Bottom)));
            }
            return candidates.Count == 0 ? BorderNodeDocking.None : candidates.OrderBy(c => c.Value).First().Key;
        }

        // Slides the node along its side, one node size at a time, to the nearest place free of the other border
        // nodes; where there is none, it stays where it is.
        private Rect AvoidOthers(Rect bounds, BorderNodeDocking docking)
        {
            if (!_avoidRects.Any(r => Overlap(r, bounds)))
            {
                return bounds;
            }
            bool horizontal = docking == BorderNodeDocking.Top || docking == BorderNodeDocking.Bottom;
            double step = horizontal ? bounds.Width : bounds.Height;
            if (step <= 0)
            {
                return bounds;
            }
            double min = horizontal ? _rect.Left + _border.Left : _rect.Top + _border.Top;
            double max = horizontal ? _rect.Right - _border.Right - bounds.Width : _rect.Bottom - _border.Bottom - bounds.Height;
            double start = horizontal ? bounds.X : bounds.Y;
            for (double offset = step; start - offset >= min || start + offset <= max; offset += step)
            {
                foreach (double position in new[] { start - offset, start + offset })
                {
                    if (position < min || position > max)
                    {
                        continue;
                    }
                    Rect candidate = bounds;
                    if (horizontal)
                    {
                        candidate.X = position;
                    }
                    else
                    {
                        candidate.Y = position;
                    }
                    if (!_avoidRects.Any(r => Overlap(r, candidate)))
                    {
                        return candidate;
                    }
                }
            }
            return bounds;
        }

        private static bool Overlap(Rect a, Rect b)
        {
            return a.Left < b.Right && b.Left < a.Right && a.Top < b.Bottom && b.Top < a.Bottom;
        }

        private double ClampVertical(Rect bounds)
        {
            return Clamp(bounds.Y, _rect.Top + _border.Top, _rect.Bottom - _border.Bottom - bounds.Height);
        }

        private double ClampHorizontal(Rect bounds)
        {
            return Clamp(bounds.X, _rect.Left + _border.Left, _rect.Right - _border.Right - bounds.Width);
        }

        private static double Clamp(double value, double min, double max)
        {
            return max < min ? min : Math.Max(min, Math.Min(max, value));
        }
    }
}
