using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Guides a border node along some sides of a rectangle (a structure's bounds, in its own coordinates): the node
    /// docks on the side the guide names, else on the allowed side nearest its center; it stays within the side's length
    /// inside the border's thickness, may overhang the edge by <see cref="EdgeOverflow"/>, and slides along the side,
    /// a node's length at a time, to the nearest place free of the other border nodes.
    /// Written new: declared in no part of this generation (the older generation's RectangleGuide in 094 is the form it
    /// follows); the constructor is the one 351's structures call.
    /// </summary>
    public class RectangleBorderNodeGuide : IBorderNodeGuide
    {
        private readonly SMRect _rect;
        private readonly RectangleSides _sides;
        private readonly BorderNodeDocking _docking;
        private readonly SMThickness _border;
        private readonly List<SMRect> _avoidRects;

        /// <summary>Initializes a new instance.</summary>
        /// <param name="rect">The rectangle.</param>
        /// <param name="sides">The sides a node may dock on.</param>
        /// <param name="docking">The side every node docks on (Left, Top, Right or Bottom), or another value to take the nearest allowed side.</param>
        /// <param name="border">The thickness of the structure's border.</param>
        /// <param name="avoidRects">The bounds of the other border nodes.</param>
        public RectangleBorderNodeGuide(SMRect rect, RectangleSides sides, BorderNodeDocking docking, SMThickness border, IEnumerable<SMRect> avoidRects)
        {
            _rect = rect;
            _sides = sides;
            _docking = docking;
            _border = border;
            _avoidRects = avoidRects?.ToList() ?? new List<SMRect>();
        }

        /// <inheritdoc />
        public float EdgeOverflow { get; set; }

        /// <inheritdoc />
        public BorderNodeGeometry ConstrainBounds(BorderNodeGeometry geometry, RectDifference oldMinusNew)
        {
            var docking = IsSide(_docking) ? _docking : NearestSide(geometry.Bounds, geometry.Docking);
            var bounds = EnforceDocking(new BorderNodeGeometry(geometry.Bounds, docking));
            return new BorderNodeGeometry(AvoidOthers(bounds, docking), docking);
        }

        /// <inheritdoc />
        public SMRect EnforceDocking(BorderNodeGeometry geometry)
        {
            var bounds = geometry.Bounds;
            switch (geometry.Docking)
            {
                case BorderNodeDocking.Left:
                    return new SMRect(_rect.Left - EdgeOverflow, ClampVertical(bounds), bounds.Width, bounds.Height);
                case BorderNodeDocking.Right:
                    return new SMRect(_rect.Right - bounds.Width + EdgeOverflow, ClampVertical(bounds), bounds.Width, bounds.Height);
                case BorderNodeDocking.Top:
                    return new SMRect(ClampHorizontal(bounds), _rect.Top - EdgeOverflow, bounds.Width, bounds.Height);
                case BorderNodeDocking.Bottom:
                    return new SMRect(ClampHorizontal(bounds), _rect.Bottom - bounds.Height + EdgeOverflow, bounds.Width, bounds.Height);
                case BorderNodeDocking.None:
                    return bounds;
                default:
                    // Any other docking keeps the node inside the rectangle.
                    return new SMRect(Clamp(bounds.X, _rect.Left, _rect.Right - bounds.Width), ClampVertical(bounds), bounds.Width, bounds.Height);
            }
        }

        private static bool IsSide(BorderNodeDocking docking)
        {
            return docking == BorderNodeDocking.Left || docking == BorderNodeDocking.Top
                || docking == BorderNodeDocking.Right || docking == BorderNodeDocking.Bottom;
        }

        private BorderNodeDocking NearestSide(SMRect bounds, BorderNodeDocking current)
        {
            float centerX = bounds.Left + (bounds.Width / 2);
            float centerY = bounds.Top + (bounds.Height / 2);
            var candidates = new List<KeyValuePair<BorderNodeDocking, float>>();
            if ((_sides & RectangleSides.Left) != 0)
            {
                candidates.Add(new KeyValuePair<BorderNodeDocking, float>(BorderNodeDocking.Left, Math.Abs(centerX - _rect.Left)));
            }
            if ((_sides & RectangleSides.Right) != 0)
            {
                candidates.Add(new KeyValuePair<BorderNodeDocking, float>(BorderNodeDocking.Right, Math.Abs(centerX - _rect.Right)));
            }
            if ((_sides & RectangleSides.Top) != 0)
            {
                candidates.Add(new KeyValuePair<BorderNodeDocking, float>(BorderNodeDocking.Top, Math.Abs(centerY - _rect.Top)));
            }
            if ((_sides & RectangleSides.Bottom) != 0)
            {
                candidates.Add(new KeyValuePair<BorderNodeDocking, float>(BorderNodeDocking.Bottom, Math.Abs(centerY - _rect.Bottom)));
            }
            return candidates.Count == 0 ? current : candidates.OrderBy(c => c.Value).First().Key;
        }

        private SMRect AvoidOthers(SMRect bounds, BorderNodeDocking docking)
        {
            if (!IsSide(docking) || !_avoidRects.Any(r => r.Overlaps(bounds)))
            {
                return bounds;
            }
            bool horizontal = docking == BorderNodeDocking.Top || docking == BorderNodeDocking.Bottom;
            float step = horizontal ? bounds.Width : bounds.Height;
            if (step <= 0)
            {
                return bounds;
            }
            float min = horizontal ? _rect.Left + _border.Left : _rect.Top + _border.Top;
            float max = horizontal ? _rect.Right - _border.Right - bounds.Width : _rect.Bottom - _border.Bottom - bounds.Height;
            float start = horizontal ? bounds.X : bounds.Y;
            for (float offset = step; start - offset >= min || start + offset <= max; offset += step)
            {
                foreach (float position in new[] { start - offset, start + offset })
                {
                    if (position < min || position > max)
                    {
                        continue;
                    }
                    var candidate = horizontal
                        ? new SMRect(position, bounds.Y, bounds.Width, bounds.Height)
                        : new SMRect(bounds.X, position, bounds.Width, bounds.Height);
                    if (!_avoidRects.Any(r => r.Overlaps(candidate)))
                    {
                        return candidate;
                    }
                }
            }
            return bounds;
        }

        private float ClampVertical(SMRect bounds)
        {
            return Clamp(bounds.Y, _rect.Top + _border.Top, _rect.Bottom - _border.Bottom - bounds.Height);
        }

        private float ClampHorizontal(SMRect bounds)
        {
            return Clamp(bounds.X, _rect.Left + _border.Left, _rect.Right - _border.Right - bounds.Width);
        }

        private static float Clamp(float value, float min, float max)
        {
            return max < min ? min : Math.Max(min, Math.Min(max, value));
        }
    }
}
