/*
 * Integer point and rectangle value types, with a containment test that includes the edges and a
 * bounding box computed from a set of points.
 */
using System.Collections.Generic;
using System.Windows;

namespace NationalInstruments.X3.Plugins.ImageEditor
{
    public struct PointInt
    {
        /// <summary>
        /// The this() call zero-fills the struct, so the auto-properties can be assigned inside the
        /// constructor.
        /// </summary>
        public PointInt(int x, int y)
            : this()
        {
            this.X = x;
            this.Y = y;
        }

        public static readonly PointInt Zero = new PointInt(0,0);

        public int X
        {
            get;
            set;
        }
        public int Y
        {
            get;
            set;
        }
    }

    public struct RectInt
    {
        public RectInt(int x, int y, int width = 0, int height = 0)
            : this(new PointInt(x, y), width, height)
        {

        }

        public RectInt(PointInt topLeft, int width = 0, int height = 0)
            : this()
        {
            Left = topLeft.X;
            Top = topLeft.Y;
            Width = width;
            Height = height;
        }

        /// <summary>
        /// Both edges count as inside: with Left 0 and Width 2, X values 0, 1 and 2 all pass.
        /// </summary>
        public bool Contains(PointInt point)
        {
            return point.X >= Left && point.Y >= Top 
                && point.X <= Left + Width && point.Y <= Top + Height;
        }

        /// <summary>
        /// Example: the points (2,3) and (5,1) give Left 2, Top 1, Width 3 and Height 2. An empty
        /// sequence gives Left and Top of int.MaxValue and a negative size.
        /// </summary>
        public static RectInt BoundingBox(IEnumerable<PointInt> points)
        {
            var minx = int.MaxValue;
            var miny = int.MaxValue;
            var maxx = 0;
            var maxy = 0;

            foreach (var p in points)
            {
                if (p.X < minx) minx = p.X;
                if (p.X > maxx) maxx = p.X;

                if (p.Y < miny) miny = p.Y;
                if (p.Y > maxy) maxy = p.Y;
            }
            return new RectInt(minx, miny, maxx - minx, maxy - miny);
        }
 
        public int Left
        {
            get;
            set;
        }
        public int Top
        {
            get;
            set;
        }
        public int Width
        {
            get;
            set;
        }
        public int Height
        {
            get;
            set;
        }
    }
}
